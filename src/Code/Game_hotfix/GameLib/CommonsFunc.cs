/*
 * Static helpers shared by the game UI. They cover string and time formatting, weighted and
 * shuffled random choices, DOTween delay and path helpers, and Bézier and angle geometry. Further
 * helpers convert world positions to design-resolution space, shorten large numbers with letter
 * suffixes, and set text colours. The helpers keep no state of their own. Related helpers share
 * conventions: Range is inclusive at both ends and is used by weightRound and RandomSortList.
 * Angle and AngleToDirect measure degrees from the -x direction, so each undoes the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine; 
using UnityEngine.UI;

using  LitJson;
using Random = UnityEngine.Random;
using Game.GameCore;
using Code.Game_hotfix.Module;
using Code.Game_hotfix.Module.Model.Word; 
using DG.Tweening;
 

namespace Code.Game_hotfix.GameLib
{
	public class CommonsFunc
	{
		//后端取来的时间格式化
		public static string dateFormat(string str, string gapChar) {
			// After the dashes are removed, at least eight characters must remain. For example,
			// "12345678" with "/" becomes "1234/56/78".
			str = str.Replace("-", "");
			str = str[0] + "" + str[1] + "" + str[2] + "" + str[3] + "" + gapChar + str[4] + "" + str[5] + "" + gapChar + str[6] + "" + str[7] + ""; 
			return str;
		}

		//是不是英文,否则就是中文  
		public static Boolean isLetter(char  ch) {
			// Only ASCII letters count: 97–122 is 'a'–'z' and 65–90 is 'A'–'Z'. Any other
			// character, including accented letters, returns false.
			if (ch >= 97 && ch <= 122) {
				return true;
			}
			if (ch >= 65 && ch <= 90) {
				return true;
			}
			return false;
		}

		//获取节点的中间位置点 
		public static float middleSeatPoint(int index,int  allCount ,float  gap) {
		
            // index is 1-based, and the results are centred on zero. With 4 items and gap 10, the
            // indices give -15, -5, 5, 15. With 3 items, they give -10, 0, 10.
            if (allCount % 2 == 0)
            {//偶数
				return (index - allCount / 2 - 0.5f) * gap;
			}
            else
            {
				return (index - (allCount / 2 + 1)) * gap;
			}
		}

		//解析时间格式
		public static string getTimeGapFormat(long gapTime) {
			string str = "";
			// gapTime is in seconds. 3725 gives "01:02:05", and 125 gives "02:05" because the
			// hours are left out when zero.
			long hours = gapTime / 3600;
			long minutes = (gapTime - hours * 3600) / 60;
			long seconds = ((gapTime - hours * 3600 - minutes * 60)) % 60;
			if (hours > 0)
            {
				str += hours.ToString("00") + ":";
			}
			str +=minutes.ToString("00") + ":";
			str += seconds.ToString("00");
			return str;
		}
		public static string weightRound(Dictionary<string, int> datas)
        {
			int sumWeight = 0;
			// Holds running totals: weights {a:1, b:3} give a→1 and b→4. A roll of 0 picks a, and
			// a roll of 1–3 picks b, in proportion to the weights.
			Dictionary<string, int> weightSums = new Dictionary<string, int>();
			foreach(var item in datas)
            {
				sumWeight += item.Value;
				weightSums[item.Key] = sumWeight;
			}
			// Range is inclusive, so the roll stops at sumWeight - 1 and always falls in a range
			// while the total is positive. An empty dictionary throws at First().
			var win_val = CommonsFunc.Range(0, sumWeight - 1);
			foreach(var item in weightSums)
            {
				if (win_val < item.Value)
				{
					return item.Key;
				}
			}
			return datas.First().Key;
		}
		public static void setImageAlphaVal(Image img, float alpha)
        {
			img.color = new Color(img.color.r, img.color.g, img.color.b, alpha);
		}

		public static float getParticalMaxPlayTime(GameObject obj) {
			float particleMaxTime = 0;
            // Uses only the configured duration, not particle lifetime, and sees only active
            // children. The result is 0 when there is no particle system.
            foreach (var particle in obj.GetComponentsInChildren<ParticleSystem>())
            {
                if (particleMaxTime < particle.duration)
                {
					particleMaxTime = particle.duration;
				}
			} 
			return particleMaxTime;
		}

        public static void clearTrailRender(GameObject gob)
        {
            // Clears trails and particles so that a reused object does not show leftovers from its
            // previous position.
            foreach (var comp in gob.GetComponentsInChildren<TrailRenderer>())
            {
				comp.Clear();
            }
			foreach(var comp in gob.GetComponentsInChildren<ParticleSystem>())
            {
				comp.Clear();
            }
        }
     

		public static string date_now_format()
		{
			DateTime dt = DateTime.Now;
		   
			// Uses local time, not UTC.
			return string.Format("{0:yyyyMMdd}", dt);
		}

       
		public static string MD5P(string str)
		{
			//创建一个md5对象
			System.Text.StringBuilder ret = new System.Text.StringBuilder();
			// Hashes the UTF-8 bytes; X2 turns the 16 bytes into 32 uppercase hex characters.
			byte[] hash = System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(str));
			for (int i = 0; i < hash.Length; i++)
				ret.Append(hash[i].ToString("X2"));//这里是大写
			return ret.ToString();
		}
        #region 剪切板
        public static void copy(string datastr)
        {
			UniClipboard.SetText(datastr); 
        }

		public static void copy(long datastr)
		{
			UniClipboard.SetText(datastr.ToString());
		}
        #endregion
        #region 时间
        public static long dateTimeSecond()
		{
			DateTime time = DateTime.Now;
			time = time.ToUniversalTime();
			// 621355968000000000 ticks is 1970-01-01 UTC, and there are 10,000,000 ticks per
			// second, so this gives Unix seconds.
			long t2 = (time.Ticks - 621355968000000000) / 10000000;
			 
			return t2;
		}
        #endregion
        #region 计算
        //1. 贝塞尔建议 start,centerPoint,end,t 0～1之间,获取t 
        public static Vector3 GetCurvePoint(Vector3 _p0, Vector3 _p1, Vector3 _p2, float t)
        {
            // Quadratic Bézier through the control point: t=0 returns _p0, t=1 returns _p2, and
            // t=0.5 returns 0.25·_p0 + 0.5·_p1 + 0.25·_p2.
            t = Mathf.Clamp(t, 0f, 1f);
            float x = (1f - t) * (1f - t) * _p0.x + 2f * t * (1f - t) * _p1.x + t * t * _p2.x;
            float y = (1f - t) * (1f - t) * _p0.y + 2f * t * (1f - t) * _p1.y + t * t * _p2.y;
            float z = (1f - t) * (1f - t) * _p0.z + 2f * t * (1f - t) * _p1.z + t * t * _p2.z;
            return new Vector3(x, y, z);
        }
        #endregion
        #region 动画 
        public static void doTweenDelay(float delayedTimer, int  loopTimes,Action  cb ) {
            var sequence = DOTween.Sequence();
            sequence.AppendCallback(() => { cb(); });
            sequence.SetDelay(delayedTimer);
            // The callback runs once per loop; loopTimes is passed straight to SetLoops.
            sequence.SetLoops(loopTimes);
        }
      
        //执行动画路径 
        public static void doTweenMovePath(Transform trans, Vector3 startPos, Vector3 middlePos, Vector3 targetPos, Action  cb, float duration = 0.3f)
        {
            Vector3[] path = new Vector3[3]; 
            // The points are local positions, as DOLocalPath plays them.
            trans.transform.localPosition = startPos;
            path[0] = startPos;
            path[1] = middlePos;
            path[2] = targetPos;
            // CatmullRom passes through all three points. InCubic starts slowly and speeds up
            // toward targetPos, where cb runs.
            var tweenPOS = trans.DOLocalPath(path, duration, PathType.CatmullRom, PathMode.Full3D);
            tweenPOS.OnComplete(() =>  {
                cb();
            });
            tweenPOS.SetEase(Ease.InCubic);
        }
        #endregion
        #region 数组操作和随机
        public static List<T> RandomSortList<T>(List<T> ListT)
        {
            // newIndex is a shrinking pool of unused indices, so every index is drawn exactly
            // once. A new list is returned, and the input list is left in its original order.
            List<int> newIndex = new List<int>();
            List<int> newIndexList = new List<int>();
            for (int i = 0; i < ListT.Count; i++)
            {
                newIndex.Add(i);
            }
            int randomNum = -1;
            int lastIndex = ListT.Count - 1;
            for (int i = 0; i < ListT.Count; i++)
            {
                // Range includes both ends, so lastIndex itself can be drawn; the drawn slot is then
                // filled with the last unused index.
                randomNum = CommonsFunc.Range(0, lastIndex);
                newIndexList.Add(newIndex[randomNum]);
                newIndex[randomNum] = newIndex[lastIndex];
                lastIndex--;
            }

            List<T> newList = new List<T>();
            foreach (int i in newIndexList)
            {
                newList.Add(ListT[i]);
            }
            return newList;
        }
        //返回min-max之间的整数
        public static int Range(int min, int max)
        {
            // Unity's integer Random.Range excludes max, so adding 1 makes max reachable: Range(0,
            // 3) returns 0–3.
            return Random.Range(min, max + 1);
        }
        #endregion
        #region Num 
        private static string bigToShortConver(double gold, int zeroCount) {

			// "{0:n0}" gives the whole digits only, so the string length is the digit count.
			var digits = string.Format("{0:n0}", gold).Replace(",", "");
			// gapIndex is the number of digits left of the point. For 12345 with zeroCount 3, it
			// is 2, giving "12.3". For 1234, it is 1, giving "1.23". For 123456, it is 3, giving
			// just "123".
			int gapIndex = digits.Length - zeroCount;
			if (digits.Length % 3 == 0)
			{
				if (3 - gapIndex == 0) {
					return digits.Substring(0, gapIndex);
				}
				return digits.Substring(0, gapIndex) + "." + digits.Substring(gapIndex, 3 - gapIndex);
			}
			else
			{
				return digits.Substring(0, gapIndex) + "." + digits.Substring(gapIndex, 3 - gapIndex);
			}
		}
      
		//数字转金币人民币单位，金币较小显示为K,M,B 
		public static string userShortGoldNum(double gold) {
			var digits = string.Format("{0:n0}", gold).Replace(",", "");
			// Group count comes from the digit count: 1000 is the first "a" amount; above 16 groups
			// the plain number is returned.
			int zeroCountN = digits.Length / 3;
			// This computes ceil(length/3) - 1. 999 has 3 digits and gives 0, while 1234 has 4
			// digits and gives 1. Because "{0:n0}" rounds, 999.6 becomes "1000" and is shown as
			// "1.00a".
			zeroCountN = digits.Length % 3 > 0 ? zeroCountN : zeroCountN - 1;
			switch (zeroCountN)
			{
				case 0:
					// Values below 1000 keep their own string, decimals included.
					return gold.ToString();
				case 1:
					return bigToShortConver(gold, 3) + "a";
				case 2:
					return bigToShortConver(gold, 6) + "b";
				case 3:
					return bigToShortConver(gold, 9) + "c";
				case 4:
					return bigToShortConver(gold, 12) + "d";
				case 5:
					return bigToShortConver(gold, 15) + "e";
				case 6:
					return bigToShortConver(gold, 18) + "f";
				case 7:
					return bigToShortConver(gold, 21) + "g";
				case 8:
					return bigToShortConver(gold, 24) + "h";
				case 9:
					return bigToShortConver(gold, 27) + "i";
				case 10:
					return bigToShortConver(gold, 30) + "j";
				case 11:
					return bigToShortConver(gold, 33) + "k";
				case 12:
					return bigToShortConver(gold, 36) + "l";
				case 13:
					return bigToShortConver(gold, 39) + "m";
				case 14:
					return bigToShortConver(gold, 42) + "n";
				case 15:
					return bigToShortConver(gold, 45) + "o";
				case 16:
					return bigToShortConver(gold, 48) + "p";
				default:
					return gold.ToString();
			}
		}

		public static Vector2 getScrollViewContextPos(int i, int j,float startPosx,float startPosy,float width,float height,float gap) {
			// i is the column and j the row. Each step adds the cell size plus the gap, measured
			// from the start position.
			return new Vector2(startPosx + ( width + gap) * i, startPosy + (height + gap) * j); 
		}

		public static void setStockValAndColor(Text text, double val, double compare ,string ext = "") {
			// Above compare is red, below is green and equal is white. The number is shown with
			// two decimals.
			if (val == compare)
			{
				text.color = Color.white;
			}
			else if (val > compare)
			{
				text.color = Color.red;
			}
			else
			{
				text.color = Color.green;
			}
			text.text = numberFormatStr(val) + ext;
		}

		public static void setStockValAndColor(Text text, double val, string ext = "")
		{
			if (val == 0)
			{
				text.color = Color.white;
			}
			else if (val > 0)
			{
				text.color = Color.red;
			}
			else
			{
				text.color = Color.green;
			}
			text.text = numberFormatStr(val) + ext;
		}
		 

		public static Vector2 WordToSceneAnchorPoint(Vector3 worldPosition)
		{
			Vector2 screenPosition = Camera.main.WorldToScreenPoint(worldPosition);

			Vector2 center = new Vector2(Screen.width, Screen.height);//中心点
			// Screen coordinates are taken relative to the screen centre and scaled to the
			// design-size space. An object at the centre of the screen maps to (0, 0).
			return (screenPosition - center / 2) / center * gameSceneSize();
		}

		public static Vector2 WordToScenePoint(Vector3 worldPosition)
		{
			Vector2 screenPosition = Camera.main.WorldToScreenPoint(worldPosition);

			Vector2 center = new Vector2(Screen.width, Screen.height);//中心点
			// Same scaling as WordToSceneAnchorPoint, but with the origin kept at the screen's
			// bottom-left corner.
			return (screenPosition) / center * gameSceneSize();
		}

		public static Vector2 gameSceneSize()
		{
			// Matches the root size that BaseView.Init gives a window, so converted points share
			// that window's coordinate space.
			float height_ratio = Screen.height / GameConfig.BASE_HEIGHT;
			float width_ratio = Screen.width / GameConfig.BASE_WIDTH;
			if (GameConfig.isFllowerWidth)
			{
				return new Vector2(GameConfig.BASE_WIDTH, Screen.height / width_ratio);
			}
			else
			{
				return new Vector2(Screen.width / height_ratio, GameConfig.BASE_HEIGHT);
			}
		}
		public static string setTextColor(string str, string color = "ff00ff") {
			// A "#" is already added here, so callers should pass the colour without one.
			return "<color=\"#" + color + "\">" + str + "</color>";
		}

		public static float Angle(Vector3 start, Vector3 end)
		{ 
			// Only the x/z ground plane is used; the height (y) is ignored.
			var start_pos = new Vector2(start.x, start.z);
			var end_pos = new Vector2(end.x, end.z);

			return Angle(start_pos, end_pos);

		}
		
		/// <summary>
		/// 数学三角形数学定理 知道一个直角边与 斜边的拿到另一条边的长度
		/// 斜边 与 对边的相邻的角度 相邻边对的边角的角度
		/// </summary>
		/// <param name="hyp_length">斜边长度</param>
		/// <param name="angle">相邻边对的边角的角度</param>
		/// <returns>目标边的长度</returns>
		public static Vector2 mathTraingleForSideGap(float hyp_length,float angle)
		{
            // The x component is negated, so 0° points toward -x. With 60° and length 2, the
            // result is about (-1, 1.732).
            float radians_value = (angle * Mathf.PI) / 180f;
			var sin_value = Mathf.Sin(radians_value);

			return new Vector2((-Mathf.Cos(radians_value) * hyp_length), sin_value*hyp_length);
		}

		/// <summary>
		/// 将当前节点按照角度朝着方向移动 success
		/// </summary>
		/// <param name="orginal_pos">初始位置</param>
		/// <param name="angle">位置移动的角度 0 -360 度数轴方向朝右</param>
		/// <param name="default_type">移动值朝x还是y轴 默认朝y轴</param>
		/// <returns></returns>
		public static Vector3 AngleToDirect(Vector3 orginal_pos, float angle, string default_type = "z")
		{
			float length = 1;  //物体最后移动的位移长度
			Vector2 posOffset = Vector2.zero;
			// The angle is brought into [0, 360), so a negative multiple of 90 takes its case too.
			angle = (angle % 360 + 360) % 360;
			// Exact multiples of 90 use fixed offsets, which avoids the small residue sin and cos
			// leave, such as a cos 90° that is not exactly zero.
			if (angle % 90 == 0) {
                switch ((int)angle)
                {
					//水平方向移动 (0 points toward -x, as in the trigonometric path and Angle())
					case 0:
						posOffset = new Vector2(-length, 0);
						break;
					case 90:
						posOffset = new Vector2(0, length);
						break; 
					case 180:
						posOffset = new Vector2(length, 0);
						break;
					case 270:
						posOffset = new Vector2(0, -length);
						break;

				}
			}
            else
            {
				posOffset = mathTraingleForSideGap(length, angle);
			}
 
			 
			Vector3 endPos;
			// "y" (any case) applies the offset in the x/y plane. Any other value applies it in
			// the x/z plane and leaves y unchanged.
			if (default_type.ToLower() == "y")
			{
				endPos = new Vector3(orginal_pos.x + posOffset.x, orginal_pos.y + posOffset.y, orginal_pos.z);

			} // y据标上下坐标
			else
			{
				endPos = new Vector3(orginal_pos.x + posOffset.x, orginal_pos.y, posOffset.y + orginal_pos.z);
			} // z当做y坐标
			 
			return endPos;
		}
		/// <summary>
		/// 2d平面 获取两个坐标之间的角度  平面角度0-360度 朝x轴方向最大值为360 
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <returns></returns>
		public static float Angle(Vector2 start, Vector2 end)
		{
			//边界问题
			float mirrored_dx = -(end.x - start.x);
			// Negating dx matches mathTraingleForSideGap. Ends at -x, +y, +x and -y give 0°, 90°,
			// 180° and 270°, and Angle(start, AngleToDirect(start, a)) returns a.
			float radians = Mathf.Atan2(end.y - start.y, mirrored_dx);
			var degrees = 360 * (radians / (2 * Mathf.PI));

            // Atan2 gives -180° to 180°, so negative results are moved up into 0°–360°.
            if (degrees < 0)
            {
				degrees = 360 + degrees;

			}
			 
			return (float)Math.Round(degrees, 5);
		}
		#endregion
		#region 美术特效

		public static void showGray(Image image,bool isShowGray)
        {

			if (isShowGray) {

				setToGray(image);
			}else
            {
				setToNonGray(image);
			}
        }

		public static void setToGray(Image img) {
			UIGray.SetUIGray(img);
		}
		public static void setToNonGray(Image img) {
			UIGray.Recovery(img);
		}
		#endregion

		#region 数字
		public static string colorTextStr(string str, string color = "#ecbc58") {

			// Unlike setTextColor, the colour here must include its own "#".
			return "<color=" + color + ">" + str +"</color>";

        }

		public static string numberFormatStr(double val, int saveCount = 2) {

			if (saveCount <= 0) {
				return val.ToString();
			}
			// saveCount 2 builds "#0.00", so 3.14159 shows as "3.14" and 0.5 as "0.50".
			string formater = "#0.";
			while (saveCount-- > 0) {
				formater += "0";
			}
			return val.ToString(formater);
		}

		public static double numberFormat(double val, int saveCount = 2) {

			if (saveCount <= 0) {
				// With no decimals, the value is truncated toward zero, not rounded: 2.9 gives 2.
				return (long)val;
			}
			// The format starts at two decimals and only grows beyond them, so saveCount 1 still
			// keeps two decimals.
			string formater = "#0.00";
			while (saveCount-- > 2) {
				formater += "0";
			}
			if (val.ToString(formater).IndexOf(".") == -1) {
				return double.Parse(val.ToString(formater)+".00"); 
			}
			return double.Parse(val.ToString(formater));
		}
		#endregion

		#region 字符串
		//uuid
		public static string uuid() {
			// Returns the hyphenated 36-character form.
			return Guid.NewGuid().ToString();
		}
		public static string padLeftZero(int number,int seatCount = 2) {
			// A negative seatCount is treated as 0, so no padding is added. 7 with the default
			// gives "07".
			return number.ToString().PadLeft(Math.Max(seatCount, 0), '0');
		}
		#endregion
    }

}
