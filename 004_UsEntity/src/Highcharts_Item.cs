/*
 * Defines shapes for chart data: category axes paired with named float series, a keyed series
 * variant, and pie slices with a flag. Each constructor creates empty lists, so callers can add
 * items without null checks.
 */
using System.Collections.Generic;

namespace Us.Entity
{
    public class Highcharts_Item_Detail
    {
        public string name { get; set; }

        public List<float> data { get; set; }

        public Highcharts_Item_Detail()
        {
            data = new List<float>();

        }
    }

    /// <summary>
    /// Extends the series with key, initialised to an empty string rather than null.
    /// </summary>
    public class Highcharts_Item_DetailV2 : Highcharts_Item_Detail
    {
        public string key { get; set; }
        public Highcharts_Item_DetailV2()
        {
            key = "";

        }
    }

    public class Highcharts_Item
    {
        public List<string> categories { get; set; }
        /// <summary>
        /// Kept as a separate list; nothing here keeps its length in step with categories.
        /// </summary>
        public List<string> categoriesformat { get; set; }
        public List<Highcharts_Item_Detail> series { get; set; }

        public Highcharts_Item()
        {
            categories = new List<string>();
            categoriesformat = new List<string>();
            series = new List<Highcharts_Item_Detail>();
        }
    }

    /// <summary>
    /// Mirrors Highcharts_Item but types series as the keyed variant, so each entry exposes key.
    /// </summary>
    public class Highcharts_ItemV2
    {
        public List<string> categories { get; set; }
        public List<string> categoriesformat { get; set; }
        public List<Highcharts_Item_DetailV2> series { get; set; }

        public Highcharts_ItemV2()
        {
            categories = new List<string>();
            categoriesformat = new List<string>();
            series = new List<Highcharts_Item_DetailV2>();
        }
    }

    public class Highcharts_PIE
    {
        public List<Highcharts_PIE_Item> data { get; set; }

        public Highcharts_PIE()
        {
            data = new List<Highcharts_PIE_Item>();
        }
    }

    public class Highcharts_PIE_Item
    {
        public string name { get; set; }
        public float y { get; set; }
        public bool isfs { get; set; }

        /// <summary>
        /// Only isfs gets an explicit default; name stays null and y stays zero.
        /// </summary>
        public Highcharts_PIE_Item()
        {
            isfs = false;
        }
    }
}
