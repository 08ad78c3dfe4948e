<%@ Application Codebehind="Global.asax.cs" Inherits="RMSWEBNEW.Global" Language="C#" %>
