using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using WelreTro.Framework.Shared;

namespace DataPro.Shared.Classes
{
	/// <summary>
	/// Market rows as sent by the server: a JSON array of rows, each an array of typed fields
	/// (TNVP), the symbol first. Each row becomes its fields with typed values.
	/// </summary>
	public static class QuoteInfo
	{
		public static List<List<NVP>> Parse(string data)
		{
			return JsonConvert.DeserializeObject<List<List<TNVP>>>(data)
				.Select(row => row.Select(field => (NVP)field).ToList())
				.ToList();
		}
	}
}
