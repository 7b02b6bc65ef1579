/// <summary>
/// The settings and the log that the site's pages share.
/// </summary>
public class GlobalObject {
    /// <summary>
    /// The generic message a page shows instead of an exception's text, which goes only to the log.
    /// </summary>
    public string Error_Message = "An error occurred while processing the request. The details have been logged.";

    /// <summary>
    /// The installed device types, the comma-separated appSettings value "DeviceList" in web.config.
    /// </summary>
    public string GetDeviceList() {
        return System.Configuration.ConfigurationManager.AppSettings["DeviceList"];
    }

    /// <summary>
    /// Appends one line with the time, the application, the module and the message to
    /// App_Data/WGRWebApp.log.
    /// </summary>
    public void Log(string message, string application, string module) {
        string logFile = System.Web.Hosting.HostingEnvironment.MapPath("~/App_Data/WGRWebApp.log");
        System.IO.File.AppendAllText(logFile, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + application + "\t" + module + "\t" + message + System.Environment.NewLine);
    }
}
