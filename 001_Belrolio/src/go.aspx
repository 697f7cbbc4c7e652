<%@ Page Language="C#" Inherits="Belrolio.Go" %>
