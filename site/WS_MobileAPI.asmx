<%@ WebService Language="C#" Class="IXBENEX.WS_MobileAPI" %>
