/*
 * Clears the vw_SSIP_WfActivityInstanceTasks table in the "Tasks" MySQL database and inserts four
 * rows with plain commands built by reflection over the entity's properties. It then reads them
 * back through a LINQ to SQL DataContext. It checks that the example's filter and order return
 * only one user's uncompleted tasks, with every column equal to what was written.
 */
using System;
using System.Configuration;
using System.Data.Linq;
using System.Linq;
using System.Reflection;
using MySqlConnector;
using Plat.WfProcess.DataModel;
using Xunit;

namespace Plat.Tests
{
    public class TaskViewTests
    {
        /// <summary>
        /// Every public property is treated as a column, so the property names must match the
        /// table's column names for the INSERT to work.
        /// </summary>
        static readonly PropertyInfo[] Columns = typeof(vw_SSIP_WfActivityInstanceTasks).GetProperties();

        /// <summary>
        /// TaskID varies the IDs, names and creation time from row to row. The Ended fields are set
        /// only when ended has a value.
        /// </summary>
        static vw_SSIP_WfActivityInstanceTasks Task(long taskID, long userID, byte completed, DateTime? ended)
        {
            return new vw_SSIP_WfActivityInstanceTasks
            {
                TaskID = taskID, ProcessInstanceGUID = Guid.NewGuid(), ActivityInstanceGUID = Guid.NewGuid(),
                ApplicationInstanceID = 500 + taskID, ProcessGUID = Guid.NewGuid(), ProcessName = "Leave request",
                ActivityGUID = Guid.NewGuid(), ActivityName = "Approve " + taskID, ActivityTypeID = 4, TaskTypeID = 2,
                AssignedToUserID = userID, AssignedToUserName = "user " + userID,
                CreatedDateTime = new DateTime(2026, 3, 1, 9, 30, 15, 250).AddDays(taskID),
                EndedDateTime = ended, EndedByUserID = ended.HasValue ? (long?)userID : null,
                EndedByUserName = ended.HasValue ? "user " + userID : null,
                IsTaskCompleted = completed, ActivityState = 1, IsActivityCompleted = 0, RecordStatusInvalid = 0
            };
        }

        [Fact]
        public void DataContextReadsAUsersOpenTasks()
        {
            vw_SSIP_WfActivityInstanceTasks[] rows =
            {
                Task(3, 7, 0, null), Task(1, 7, 0, new DateTime(2026, 3, 9, 17, 0, 0, 5)), Task(2, 7, 1, null), Task(4, 8, 0, null)
            };
            string connectionString = ConfigurationManager.ConnectionStrings["Tasks"].ConnectionString;
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            using (DataContext context = new DataContext(connection))
            {
                connection.Open();
                new MySqlCommand("DELETE FROM vw_SSIP_WfActivityInstanceTasks", connection).ExecuteNonQuery();
                string insert = string.Format("INSERT INTO vw_SSIP_WfActivityInstanceTasks ({0}) VALUES ({1})",
                    string.Join(", ", Columns.Select(c => c.Name)), string.Join(", ", Columns.Select(c => "@" + c.Name)));
                foreach (vw_SSIP_WfActivityInstanceTasks row in rows)
                {
                    MySqlCommand command = new MySqlCommand(insert, connection);
                    foreach (PropertyInfo column in Columns)
                    {
                        // Null properties, such as the Ended fields of tasks without an end, are
                        // bound as DBNull.Value so the row stores SQL NULL.
                        command.Parameters.AddWithValue("@" + column.Name, column.GetValue(row) ?? DBNull.Value);
                    }
                    command.ExecuteNonQuery();
                }

                Table<vw_SSIP_WfActivityInstanceTasks> tasks = context.GetTable<vw_SSIP_WfActivityInstanceTasks>();
                vw_SSIP_WfActivityInstanceTasks[] open = tasks.Where(t => t.AssignedToUserID == 7 && t.IsTaskCompleted == 0).OrderBy(t => t.TaskID).ToArray();

                Assert.Equal(new long[] { 1, 3 }, open.Select(t => t.TaskID));
                foreach (PropertyInfo column in Columns)
                {
                    // Because of the TaskID order, open[0] is task 1 (rows[1]) and open[1] is task
                    // 3 (rows[0]). Equal times, down to the 250 ms and 5 ms parts, show the
                    // columns keep milliseconds.
                    Assert.Equal(column.GetValue(rows[1]), column.GetValue(open[0]));
                    Assert.Equal(column.GetValue(rows[0]), column.GetValue(open[1]));
                }
                Assert.Equal(3, tasks.Count(t => t.AssignedToUserID == 7));
            }
        }
    }
}
