using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

namespace EmployeeCheckIn
{
    /// <summary>
    /// All application and session handlers are empty, so no startup, error or session-end work
    /// happens here.
    /// </summary>
    public class Global : System.Web.HttpApplication
    {
        void Application_Start(object sender, EventArgs e)
        {
            // 應用程式啟動時執行的程式碼
        }

        void Application_End(object sender, EventArgs e)
        {
            //  在應用程式關閉時執行的程式碼

        }

        void Application_Error(object sender, EventArgs e)
        {
            // 在發生未處理錯誤時執行的程式碼

        }

        void Session_Start(object sender, EventArgs e)
        {
            // 在新的工作階段啟動時執行的程式碼

        }

        void Session_End(object sender, EventArgs e)
        {
            // 在工作階段結束時執行的程式碼。 
            // 注意: 只有在 Web.config 檔將 sessionstate 模式設定為 InProc 時，
            // 才會引發 Session_End 事件。如果將工作階段模式設定為 StateServer 
            // 或 SQLServer，則不會引發該事件。

        }

    }
}
