/*
 * Reads one user ID from the command line and lists that user's uncompleted tasks from the task
 * view, ordered by TaskID. The query runs through LINQ to SQL over a MySQL connection named
 * "Tasks" in the application's config. It then writes one log4net entry and queues one exception
 * entry for the Notify Policy.
 */
using System;
using System.Configuration;
using System.Data.Linq;
using System.Linq;
using System.Threading;
using MySqlConnector;
using Plat.Logging;
using Plat.WfProcess.DataModel;

namespace Plat.Example
{
    /// <summary>
    /// Lists a user's open tasks from the task view, then logs through log4net and the Notify Policy.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            long userID;
            // Only exactly one argument that parses as a long is accepted; anything else prints
            // the usage and exits with 1 before logging is configured.
            if (args.Length != 1 || !long.TryParse(args[0], out userID))
            {
                Console.WriteLine("usage: Example.exe USER_ID");
                return 1;
            }
            log4net.Config.XmlConfigurator.Configure();

            string connectionString = ConfigurationManager.ConnectionStrings["Tasks"].ConnectionString;
            using (DataContext context = new DataContext(new MySqlConnection(connectionString)))
            {
                // Table<T> is queryable, so the filter and order become part of the SQL; ToList
                // runs it once, and the loop and the count share those rows.
                var openTasks = context.GetTable<vw_SSIP_WfActivityInstanceTasks>()
                    .Where(t => t.AssignedToUserID == userID && t.IsTaskCompleted == 0)
                    .OrderBy(t => t.TaskID)
                    .ToList();
                foreach (vw_SSIP_WfActivityInstanceTasks task in openTasks)
                {
                    Console.WriteLine("{0}\t{1}\t{2}\t{3}\t{4:yyyy-MM-dd HH:mm}", task.TaskID, task.ProcessName, task.ActivityName, task.AssignedToUserName, task.CreatedDateTime);
                }
                Console.WriteLine("{0} open task(s)", openTasks.Count);
            }

            LogHelper.WriteLog(string.Format("Listed the open tasks of user {0}", userID));
            Log2Job.GetMLog2Instance().AddLog(new LogOjbect(new InvalidOperationException("An example exception for user " + userID), LogCategory.Exception));
            // Both libraries write on background threads, which end with the process: give them a second.
            Thread.Sleep(1000);
            return 0;
        }
    }
}
