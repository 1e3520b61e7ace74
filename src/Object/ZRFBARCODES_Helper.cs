using System;
using System.Data.SqlClient;

using CalnoRia;
using CalnoRia.Data;
using CalnoRia.Configuracion;

namespace CalnoRia.Object
{
	/// <summary>
	/// Summary description for ZRFBARCODES_Helper.
	/// </summary>
	public class ZRFBARCODES_Helper
	{
		public ZRFBARCODES_Helper()
		{
		}
	}
}
