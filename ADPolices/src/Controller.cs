/*
 * Reads and writes group records through a database context for the pages' data sources and event
 * handlers, opening a new context for each call. The filtered read reports errors by storing the
 * exception text in a session-held message and returning null. Insert and delete errors are
 * rethrown as a FaultException carrying the same text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Web;
using Database;

namespace  ADPolices
{
    public class Controller
    {
        /// <summary>
        /// Each read opens its own context, as writes do, so no two requests share one.
        /// </summary>
        private static Context Db { get { return new Context(); } }
        /// <summary>
        /// The message is kept in the user's session; each filtered select clears it, or sets it to its error.
        /// </summary>
        public static string Message
        {
            // Reading requires a current HTTP context with a session; the cast yields null when
            // nothing is stored under the key.
            get { return (string)HttpContext.Current.Session["Message"]; }
            set { HttpContext.Current.Session["Message"] = value; }
        }
        public static List<Group> SelectGroups()
        {
            return Db.Groups.ToList();
        }

        public List<GroupPolice> SelectGroupPolices()
        {
            // This returns null, not an empty list, when there are no rows; the Any check and the
            // ToList read each open their own context.
            return Db.GroupPolices.Any() ? Db.GroupPolices.ToList() : null;
        }

        public List<Group> SelectFilteredGroups(int politicId, string ownGName)
        {
            try
            {
                // A policy id of 0 is treated as 1, so passing 0 lists the groups whose
                // GroupPoliceId is 1.
                if (politicId == 0) politicId++;
                Message = null;
                // All groups are loaded first and then filtered in memory, and any group named
                // ownGName is left out.
                return SelectGroups().Where(group => group.GroupPoliceId == politicId && group.Name != ownGName).ToList();
            }
            catch (Exception e)
            {
                Message = e.Message;
                return null;
            }
        }

        public void InsertGroup(Group argGroup)
        {
            using (var context = new Context())
            {
                try
                {
                    // A group whose name already exists is skipped without error, so duplicate
                    // names are not added.
                    if (context.Groups.Any(p => p.Name == argGroup.Name)) return;
                    context.Groups.Add(argGroup);
                    context.SaveChanges();
                }
                catch (Exception e)
                {
                    throw new FaultException(e.Message);
                }
            } 
        }
    
        public void DeleteGroup(Group argGroup)
        {
            using (var context = new Context())
            {
                try
                {
                    // Only the argument's Id is used; First throws when no row has that id, and
                    // the error comes back as a FaultException.
                    context.Groups.Remove(context.Groups.First(p => p.Id == argGroup.Id));
                    context.SaveChanges();
                }
                catch (Exception e)
                {
                    throw new FaultException(e.Message);
                }
            } 
        }
    }
}
