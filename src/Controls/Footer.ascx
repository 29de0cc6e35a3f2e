<%@ Control Language="C#" AutoEventWireup="false" Inherits="Elbenor.Web.Controls.Footer" %>
<div id="footer">All photographs &copy; the photographer. All rights reserved.</div>
