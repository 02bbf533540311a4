using System;
using System.Reflection;
using System.Collections.Generic;
using LitJson;
using Game;
using UnityEngine;
using System.Numerics;
namespace Code.Game_hotfix.GameLib
{
    

    /// <summary>
    /// Fills public properties from JSON by matching key to property name. Unknown keys are
    /// skipped, and a value that fails to convert is logged and left unset.
    /// </summary>
    public class BaseVo
	{
		

		public void initData(JsonData  result) {
			
			foreach (KeyValuePair<string, JsonData> item in result)
			{
				string propName = item.Key;

				Type baseType = this.GetType(); //获取当前类型对象
				if (baseType.GetProperty(propName) != null)
				{
					object val = null;
					string tempVal = "";
				    if (item.Value == null) {

						tempVal = "";
					}
                    else
                    {
						tempVal = item.Value.ToString();
					}

					try
					{
						if (baseType.GetProperty(propName).PropertyType == typeof(long))
						{

							// Numeric strings are parsed through double first so that values such
							// as "12.0" or "1e3" convert to integers. Large longs can lose
							// precision in double.
							long timeval = (long)double.Parse(tempVal);
							val = Convert.ChangeType(timeval.ToString(), baseType.GetProperty(propName).PropertyType);
						}
						else if (baseType.GetProperty(propName).PropertyType == typeof(BigInteger))
						{

							 
							val = Convert.ChangeType( ((BigInteger)double.Parse(tempVal)).ToString(), baseType.GetProperty(propName).PropertyType);
						}
						else if (baseType.GetProperty(propName).PropertyType == typeof(int))
						{
							
							val = Convert.ChangeType(((int)double.Parse(tempVal)).ToString(), baseType.GetProperty(propName).PropertyType);
						}
						else if (baseType.GetProperty(propName).PropertyType == typeof(JsonData) || baseType.GetProperty(propName).PropertyType == typeof(List<int>)
							|| baseType.GetProperty(propName).PropertyType == typeof(List<string>)) {
							// JSON and list properties receive the raw JsonData node without
							// conversion, so the property type must accept that object or the set
							// fails and is logged.
							val = item.Value;
						}
						else
						{
							val = Convert.ChangeType(tempVal, baseType.GetProperty(propName).PropertyType);
						}

						//设置属性值为val数据
						baseType.GetProperty(propName).SetValue(this, val, null);
					}
					catch (Exception)
					{
						Debug.LogError("解析出错" + propName + "=======" + tempVal);
					}
				}
			}
		}

		 
    }
}
