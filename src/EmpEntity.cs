/*
 * Holds one employee's record as settable properties with no logic, so nothing here validates or
 * converts the values.
 */
using System;

namespace EmployeeCheckIn
{
    public class EmpEntity
    {
        public int ID { get; set; }
        public string EmpId { get; set; }
        /// <summary>
        /// Prefix, Position, City and status are integer codes.
        /// </summary>
        public int Prefix { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int Position { get; set; }
        public DateTime DateStart { get; set; }
        public DateTime DateBirth { get; set; }
        public string CardID { get; set; }
        public string Address { get; set; }
        public int City { get; set; }
        public string PostID { get; set; }
        public string Phone { get; set; }
        public int status { get; set; }
        public string EmpPic { get; set; }
        /// <summary>
        /// Check-in and check-out times are kept as strings, unlike the DateTime dates above.
        /// </summary>
        public string CheckIN { get; set; }
        public string CheckOut { get; set; }
        public int Late_time { get; set; }
    }
}
