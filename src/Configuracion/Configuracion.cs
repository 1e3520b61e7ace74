/*
 * Holds the program's settings in static fields behind static get/set properties, so the whole
 * process shares one copy of each. Every value starts as an empty string until
 * frmPrincipal.ConfigLoad fills it from config.xml, so anything read before then is empty.
 */
namespace CalnoRia.Configuracion
{
	/// <summary>
	/// Summary description for Configuracion.
	/// </summary>
	public class Configuracion
	{
		/// <summary>
		/// ConfigLoad writes these fields during frmPrincipal's constructor, and the rest of the
		/// program reads them afterwards.
		/// </summary>
		static private string _ConnectionString="";
		static private string _Esquema="";
		static private string _Planta="";
		static private string _Terminal="";
		static private string _FormatoFechaSqlServer="";
		

		static public string ConnectionString 
		{
			get 
			{
				return _ConnectionString;
			}
			set 
			{
				_ConnectionString = value;
			}
		}

		static public string Esquema 
		{
			get 
			{
				return _Esquema;
			}
			set 
			{
				_Esquema = value;
			}
		}

		static public string Planta 
		{
			get 
			{
				return _Planta;
			}
			set 
			{
				_Planta = value;
			}
		}

		static public string Terminal 
		{
			get 
			{
				return _Terminal;
			}
			set 
			{
				_Terminal = value;
			}
		}

		
		static public string FormatoFechaSqlServer 
		{
			get 
			{
				return _FormatoFechaSqlServer;
			}
			set 
			{
				_FormatoFechaSqlServer = value;
			}
		}



	}
}
