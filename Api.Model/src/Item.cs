/*
 * Holds one article entry as a pair of strings: type and value.
 */
using System;

namespace Api.Model
{
    public class Item
    {
        public string Type { get; set; }
        public string Value { get; set; }
    }
}
