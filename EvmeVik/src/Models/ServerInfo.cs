/*
 * Store identity from the whoami route; RestClient overwrites ServerIp with the address that
 * answered.
 */
namespace EvmeVik.Models
{
    public class ServerInfo
    {
        public int StoreId { get; set; }
        public string StoreName { get; set; }
        public string ServerIp { get; set; }
    }

    
}
