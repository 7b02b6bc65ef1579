namespace ASP {
    /// <summary>
    /// The site's application class, which pages reach through Context.ApplicationInstance.
    /// </summary>
    public class global_asax : System.Web.HttpApplication {
    }
}
