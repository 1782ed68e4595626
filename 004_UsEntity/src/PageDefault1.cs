/*
 * Serializable holder of seven string properties that other code sets and reads. It has no
 * constructor logic and no defaults, so every property starts null until assigned.
 */
using System;

namespace Us.Entity
{
    /// <summary>
    /// PageDefault1 实体类
    /// </summary>
    [Serializable]
    public class PageDefault1
    {


        public string sTName { get; set; }
        public string sTInfo { get; set; }
        public string sAddUrl { get; set; }
        public string sEditUrl { get; set; }
        public string sSQL { get; set; }
        public string sExcelTitle { get; set; }
        public string sExcelValue { get; set; }
    }
    }
