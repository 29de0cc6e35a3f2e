<%@ Application Inherits="cyvelix.Global" %>
