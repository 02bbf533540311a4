/*
 * Maps game concepts such as leaderboard rank, reward name and effect name to asset paths, then
 * loads sprites, prefabs and a material from those paths. It can also download an image into a UI
 * Image on a coroutine. Sprite helpers all funnel through getSprite, which calls the string Load
 * extension. Prefabs and the material are loaded with BResources.Load using the AssetBundle path
 * type, and effect prefabs are instantiated by makeGob. No state is kept between calls.
 */
using BDFramework.UFlux;
using UnityEngine.UI;
using UnityEngine;
using BDFramework.ResourceMgr;

namespace Code.Game_hotfix.Module
{
    /// <summary>
    /// 游戏资源管理器
    /// </summary>
    public class GameResourceManager
    {
        //获取排名的旗帜
        public static Sprite getRankFlag(long rank_index)
        {
            // Ranks 1 to 3 get their own flag; every other value, including 0 and negatives, falls
            // to the normal flag, e.g. rank 7 loads rank_flag_normal.
            switch (rank_index)
            {
                case 1:
                    return getSprite("Image/rankflag/rank_flag_1");
                case 2:
                    return getSprite("Image/rankflag/rank_flag_2");
                case 3:
                    return getSprite("Image/rankflag/rank_flag_3");
                default:
                    return getSprite("Image/rankflag/rank_flag_normal");
            }
        }

        //通过名字 获取特效
        public static GameObject getEffectPrefab(string name, Transform parent)
        {
            string path = "EffectFBX/";
            // Only "daily" extends the path; any other name leaves it at the bare folder prefix.
            if (name == "daily")
            {
                path += "Effect_meirilingqu";
            }

            // An unchanged prefix means the name was not recognized, so null is returned and
            // nothing is instantiated.
            if (path == "EffectFBX/")
            {
                return null;
            }

            return makeGob(path, parent);
        }

        public static Sprite getRewardItemSprite(string rewardName)
        {
            // Aliases are normalized before the path is built, e.g. "gold" loads
            // Image/rewarditem/coin and "spins" loads Image/rewarditem/spin; other names pass
            // through unchanged.
            rewardName = rewardName == "gold" ? "coin" : rewardName;
            rewardName = rewardName == "spins" ? "spin" : rewardName;

            return getSprite("Image/rewarditem/" + rewardName);

        }

        public static Sprite loadSlotItem(string itemName)
        {
            return getSprite("Image/slotitems/" + itemName);
        }

        public static Sprite loadRewardItem(string itemname)
        {
            // Same alias folding as getRewardItemSprite plus shield/shields; an unmatched name
            // such as "gem" is used as given.
            switch (itemname)
            {
                case "spin":
                case "spins":
                    itemname = "spin";
                    break;
                case "coin":
                case "gold":
                    itemname = "coin";
                    break;
                case "shield":
                case "shields":
                    itemname = "shield";
                    break;
            }

            return getSprite("Image/rewarditem/" + itemname);
        }



        public static Sprite getSprite(string path)
        {
            return path.Load<Sprite>();
        }

        public static Sprite getBuildingSpite(string path)
        {
            // The argument is a name under Image/slotbuildings, not a full path.
            return (("Image/slotbuildings/" + path).Load<Sprite>());
        }

        private static GameObject makeGob(string path, Transform parent)
        {
            GameObject prefab = BResources.Load<GameObject>(path, LoadPathType.AssetBundle);
            GameObject gob = null;
            // With a parent the clone is placed under it; with null it is created at the scene
            // root.
            if (parent != null)
            {
                gob = GameObject.Instantiate(prefab, parent);
            }
            else
            {

                gob = GameObject.Instantiate(prefab);
            }

            return gob;
        }

        public static Material getHurtMaterial()
        {
            return BResources.Load<Material>("Mat/HurtMat", LoadPathType.AssetBundle);
        }

        /// <summary>
        /// 加载url 图片
        /// </summary>
        private static void urlImage(Image img, string url)
        {
            // A null or empty URL starts no download.
            if (url == null || url == "")
            {
                return;
            }

            // The download runs as a coroutine through IEnumeratorTool, so this returns before the
            // image is set.
            IEnumeratorTool.StartCoroutine(LoadSpriteByWWW(url, img));
        }

        static System.Collections.IEnumerator LoadSpriteByWWW(string _url, Image _image)
        {
            if (_url != null)
            {
                WWW _www = new WWW(_url);
                // Yielding the WWW suspends the coroutine until the request finishes.
                yield return _www;
                if (_www.error == null && _image != null)
                {
                    // Builds a sprite covering the whole downloaded texture with a centered pivot,
                    // e.g. a 256x128 texture gives Rect(0, 0, 256, 128).
                    _image.sprite = Sprite.Create(_www.texture, new Rect(0, 0, _www.texture.width, _www.texture.height), new Vector2(0.5f, 0.5f));
                }
                else
                {
                    Debug.LogError(_www.error);
                }
            }
        }
    }
}
