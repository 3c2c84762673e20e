/*
 * Id and description pair from the makes route; ToString returns Description, which is null when
 * unset.
 */
namespace EvmeVik.Models
{
    public class Reference
    {
        public int Id { get; set; }
        public string Description { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }
}
