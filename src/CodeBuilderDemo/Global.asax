<%@ Application Inherits="CodeBuilderDemo.MvcApplication" %>
