/*
 * Lists directory groups by searching the default directory entry for group objects and returning
 * each result's name, cut from its path, as a new AdGroup.
 */
using System.Collections.Generic;
using System.DirectoryServices;

namespace ADPolices
{
    public class AdGroup
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public List<AdGroup> SelectAdGroups()
        {
            var adGroups = new List<AdGroup>();  
            using (var directoryEntry = new DirectoryEntry())  
            using (var directorySearcher = new DirectorySearcher(directoryEntry) {Filter = "(objectClass=Group)"})  
            using (SearchResultCollection results = directorySearcher.FindAll())  
            foreach (SearchResult searchResult in results)
            {
                var equalsIndex = searchResult.Path.IndexOf('=', 0);
                // A path with no "=" makes the whole result null, not just skips that entry.
                if (equalsIndex == -1) return null;
                var commaIndex = searchResult.Path.IndexOf(',', equalsIndex);
                adGroups.Add(new AdGroup { Name = searchResult.Path.Substring(equalsIndex + 1, commaIndex - equalsIndex - 1) });
            }
            return adGroups;
        }   
    }        
}
