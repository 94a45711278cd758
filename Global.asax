<%@ Application Inherits="pelsafen.MvcApplication" %>
