/*
 * Authentication result deserialized from the Authenticate response; it is the type of
 * Globals.UserToken.
 */
using System;

namespace EvmeVik.Models
{
    public class Token
    {
        public Guid TokenId { get; set; }
        public int SystemUserId { get; set; }
        public DateTime Expires { get; set; }
        public string Name { get; set; }
    }
}
