/*
 * Carries one admin account's fields, including username and password, as plain properties; title
 * and status are integer codes, and nothing is validated here.
 */
namespace EmployeeCheckIn
{
    public class Log_inEntity
    {
        public int adminID { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string adminNAME { get; set; }
        public string adminLASTNAME { get; set; }
        public string adminPHONE { get; set; }
        public int adminTITLE { get; set; }
        public int adminSTATUS_ID { get; set; }
        public string updateBy { get; set; }
    }
}
