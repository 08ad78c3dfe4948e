<%@ WebService Language="C#" CodeBehind="ClearSession.asmx.cs" Class="RMSWEBNEW.ClearSession" %>
