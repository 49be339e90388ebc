/*
 * Parses a JSON string into a Cm_BEX_Data and then decompresses its actionList in place. An empty
 * string, or any exception thrown while parsing or decompressing, is logged and makes the method
 * return null.
 */
using UnityEngine;
using System;
using AlleFen.Zip;
using AlleFen.BattleScriptMaker;

namespace AlleFen.BattleAutoClient
{
	public class BEX_Helper
	{
		public static Cm_BEX_Data GetData(string jsonString)
		{
			try
			{
				if (string.IsNullOrEmpty(jsonString))
				{
					LogManager.Instance.LogError("BEX_Helper.GetData Error \nJsonString is null or empty!!");
					return null;
				}
				
				Cm_BEX_Data data= (Cm_BEX_Data)JsonHelper.DeserializeObject(jsonString, typeof(Cm_BEX_Data));
				data.actionList= ZipHelper.DecompressString(data.actionList);
				return data;
			}
			catch (Exception e)
			{
				LogManager.Instance.LogError("BEX_Helper.GetData Error \n{0}", e.Message);
				return null;
			}
		}
	}
}
