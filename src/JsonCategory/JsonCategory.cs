/*
 * Deserialization shapes for Newtonsoft.Json: English and Turkish lists of items, each item
 * holding the string list under the JSON key "six".
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace JsonCategory
{
    public class CategoryItem
    {
        [JsonProperty("six")]
        public List<string> Six { get; set; }
    }

    public class Category
    {
        public List<CategoryItem> English { get; set; }
        public List<CategoryItem> Turkish { get; set; }
    }
}
