/*
 * Holds the name-to-path entries that MainPathConfig searches. The list starts empty, so a file
 * with no entries makes every lookup return an empty string.
 */
using System;
using System.Collections.Generic;

namespace Dranovio.ObriDor
{
    [Serializable]
    public class MainPathInfo:IInfo
    {
        private List<SingleMainPath> j_configinfo = new List<SingleMainPath>();

        public List<SingleMainPath> ConfigInfo
        {
            get { return j_configinfo; }
            set { j_configinfo = value; }
        }

        public void Add(SingleMainPath smp)
        {
           j_configinfo.Add(smp); 
        }
    }
}
