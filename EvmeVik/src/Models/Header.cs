/*
 * Attribute holding a property's display caption, read by Utility.GetHeaderDetails; properties
 * without it use their own name.
 */
using System;

namespace EvmeVik.Models
{
    public class Header : Attribute
    {
        private string _description;
        public string Description { get { return _description; } }
        public Header(string description)
        {
            _description = description;
        }
    }
}
