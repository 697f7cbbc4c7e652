<%@ Page Language="C#" Inherits="Belrolio.Admin.Action" %>
