<%@ Application Inherits="Blackberry.WebApi.Marketup.WebApiApplication" Language="C#" %>
