<%@ Application Codebehind="Global.asax.cs" Inherits="movies_Planet.MvcApplication" Language="C#" %>
