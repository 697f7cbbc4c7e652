<%@ Page Language="C#" Inherits="Belrolio.Admin.ValidateCode" EnableViewState="false" %>
