<%@ Application Inherits="WelvoVik.MvcApplication" Language="C#" %>
