/*
 * Names the XML elements and attributes used in an OIS export. It also lists the pump value tags
 * that GetNotFoundXMLTags reports when they are absent from the exported columns.
 */
using System;
using System.Collections.Generic;

namespace brasavel.ExporterToOIS
{
	public class OISTags
	{	
		public static string Data = "data";
		public static string Object = "object";

		public static string Well = "well";
		public static string Area = "area";
		public static string Cluster = "cluster";
		public static string Field = "field";
		public static string Date = "date";

		public static string I_Pump = "iPump";
		public static string R_Pump = "rPump";
		public static string Td_Pump = "tdPump";
		public static string TIn_Pump = "tInPump";
		public static string UV_Pump = "uvPump";
		public static string PIn_Pump = "pInPump";
		public static string IaIn_Pump = "iaInPump";
		public static string IbIn_Pump = "ibInPump";
		public static string IcIn_Pump = "icInPump";
		public static string UabIn_Pump = "uabInPump";
		public static string UbcIn_Pump = "ubcInPump";
		public static string UcaIn_Pump = "ucaInPump";
		public static string ZIn_Pump = "zInPump";
		public static string VxIn_Pump = "vxInPump";
		public static string VyIn_Pump = "vyInPump";
		public static string A1In_Pump = "a1InPump";
		public static string A2In_Pump = "a2InPump";

        /// <summary>
        /// The sixteen value tags checked for absence. UV_Pump is not in this list, so it is never
        /// reported as missing.
        /// </summary>
        private static string[] xmlValuesTags = new string[] {I_Pump,R_Pump,Td_Pump, TIn_Pump,PIn_Pump, IaIn_Pump,IbIn_Pump, IcIn_Pump, UabIn_Pump,
                                  UbcIn_Pump, UcaIn_Pump, ZIn_Pump, VxIn_Pump,VyIn_Pump, A1In_Pump,A2In_Pump };

		/// <summary>
		/// Returns, in list order, each value tag that does not exactly equal an entry of
		/// foundXMLTags. With found tags iPump and rPump, the other fourteen are returned.
		/// Duplicates in the input make no difference.
		/// </summary>
		public static List<string> GetNotFoundXMLTags(List<string> foundXMLTags)
		{
			List<string> NotfoundXMLTags = new List<string>();

            for (int i = 0; i < xmlValuesTags.Length; i++)
            {
                string xmlTag = xmlValuesTags[i];
				if (!foundXMLTags.Contains(xmlTag))
				{
					NotfoundXMLTags.Add(xmlTag);
				}
			}
			return NotfoundXMLTags;
		}
	}
}
