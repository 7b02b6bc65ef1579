<%@ Application Inherits="ASP.global_asax" ClassName="WGRApplication" Language="C#" %>
