using RALVIDOR.Flowster.Web.Resources;
