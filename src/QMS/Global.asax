<%@ Application Inherits="QMS.MvcApplication" Language="C#" %>
