using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Database;

namespace  ADPolices
{
    public class Controller
    {
        /// <summary>
        /// One static context is shared by every request for reads, while writes open their own.
        /// </summary>
        private static readonly Context Db = new Context();
        private static string _message;
        /// <summary>
        /// This static message is shared across all users and requests.
        /// </summary>
        public static string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        public static List<Group> SelectGroups()
        {
            // Returns null rather than an empty list when the table is empty.
            return Db.Groups.Any() ? Db.Groups.ToList() : null;
        }

        public List<GroupPolice> SelectGroupPolices()
        {
            return Db.GroupPolices.Any() ? Db.GroupPolices.ToList() : null;
        }

        public List<Group> SelectFilteredGroups(int politicId, string ownGName)
        {
            try
            {
                // An id of 0 is treated as 1, so an unselected policy falls back to the first one.
                if (politicId == 0) politicId++;
                // If SelectGroups returns null this throws, and the catch returns null with
                // Message set.
                return SelectGroups().Where(group => @group.GroupPoliceId == politicId && @group.Name != ownGName).ToList();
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
                    // A name that is already stored is silently skipped, so repeated transfers add
                    // no duplicates.
                    if (context.Groups.Any(p => p.Name == argGroup.Name)) return;
                    context.Groups.Add(argGroup);
                    context.SaveChanges();
                }
                catch (Exception e)
                {
                    // The error is rethrown as a FaultException that carries only the message.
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
                    // First throws when the id is absent, so deleting a row that is already gone
                    // raises a fault.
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
