<%@ Application Codebehind="Global.asax.cs" Inherits="Ralrolio.Evolution.Laboral.WCF.Global" Language="C#" %>
