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
            var dataTable = new List<AdGroup>();  
            using (var directoryEntry = new DirectoryEntry())  
            using (var directorySearcher = new DirectorySearcher(directoryEntry) {Filter = "(objectClass=Group)"})  
            using (SearchResultCollection results = directorySearcher.FindAll())  
            foreach (SearchResult sr in results)
            {
                var x = sr.Path.IndexOf('=', 0);
                // A path with no "=" makes the whole result null, not just skips that entry.
                if (x == -1) return null;
                var xx = sr.Path.IndexOf(',', x);
                dataTable.Add(new AdGroup { Name = sr.Path.Substring(x + 1, xx - x - 1) });
            }
            return dataTable;
        }   
    }        
}
