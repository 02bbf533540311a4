/*
 * Fills a value object's public properties from a LitJson object node using reflection. Each JSON
 * key is looked up as a property name, and its value is converted to that property's type and set
 * on this instance. Keys with no matching property are skipped. A value that fails to convert is
 * logged, and the remaining keys are still processed.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using LitJson;
using Game;
using UnityEngine;
using System.Numerics;
namespace Code.Game_hotfix.GameLib
{
    

    public class BaseVo
	{
		

		/// <summary>
		/// result must be a JSON object, because its entries are enumerated as key/value pairs.
		/// Property names must match the keys exactly, including case.
		/// </summary>
		public void initData(JsonData  result) {
			
			foreach (KeyValuePair<string, JsonData> item in result)
			{
				string propName = item.Key;

				Type baseType = this.GetType(); //获取当前类型对象
				if (baseType.GetProperty(propName) != null)
				{
					object val = null;
					string strVal = "";
				    // A null value becomes an empty string, which the numeric branches cannot
				    // parse, so the key is logged and the property keeps its old value.
				    if (item.Value == null) {

						strVal = "";
					}
                    else
                    {
						strVal = item.Value.ToString();
					}

					try
					{
						if (baseType.GetProperty(propName).PropertyType == typeof(long))
						{

							// Parsing through double accepts decimal or exponent text and then
							// truncates toward zero: "12.9" sets 12 and "1e3" sets 1000.
							val = (long)double.Parse(strVal);
						}
						else if (baseType.GetProperty(propName).PropertyType == typeof(BigInteger))
						{

							// Parsed as a whole, so big values keep every digit.
							val = BigInteger.Parse(strVal, System.Globalization.NumberStyles.Float);
						}
						else if (baseType.GetProperty(propName).PropertyType == typeof(int))
						{
							
							val = (int)double.Parse(strVal);
						}
						else if (baseType.GetProperty(propName).PropertyType == typeof(JsonData)) {
							// JSON properties receive the raw JsonData node without conversion.
							val = item.Value;
						}
						else if (baseType.GetProperty(propName).PropertyType == typeof(List<int>))
						{
							var list = new List<int>();
							for (int i = 0; i < item.Value.Count; i++) list.Add((int)double.Parse(item.Value[i].ToString()));
							val = list;
						}
						else if (baseType.GetProperty(propName).PropertyType == typeof(List<string>))
						{
							var list = new List<string>();
							for (int i = 0; i < item.Value.Count; i++) list.Add(item.Value[i].ToString());
							val = list;
						}
						else
						{
							// Other types such as string, float or bool are converted from the
							// value's string form.
							val = Convert.ChangeType(strVal, baseType.GetProperty(propName).PropertyType);
						}

						//设置属性值为val数据
						baseType.GetProperty(propName).SetValue(this, val, null);
					}
					catch (Exception)
					{
						Debug.LogError("解析出错" + propName + "=======" + strVal);
					}
				}
			}
		}

		 
    }
}
