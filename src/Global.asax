<%@ Application Inherits="MVCKutuphane.MvcApplication" Language="C#" %>
