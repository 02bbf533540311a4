/*
 * Keeps the diamond amount that updateCommandData loads into data and hands it out once.
 * existDiamond reports whether a positive amount is pending, and getDiamondScore returns it and
 * resets it to 0.
 */
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.Ad.Vo;
using Code.Game_hotfix.Module.Model.GameSys.Vo;
using Code.Game_hotfix.Module.Model.Word.Vo;
using LitJson;

namespace Code.Game_hotfix.Module.Model.Ad {
 public class FlyScoreDiamondModel : BaseModel<FlyScoreDiamondModel>,IBaseModel {
  public FlyScoreDiamondVo data = new FlyScoreDiamondVo();
  
  public override void initDataListener() {
   setDataListen("FLY_SCORE_DIAMOND",false,false);
  }

  public override void updateCommandData(JsonData obj) {
   data.initData(obj);
  }

  public bool existDiamond() {
   return data.diamond > 0;
  }

  public long getDiamondScore() {
   var _score = data.diamond;
   data.diamond = 0;
   return _score;
  }
 }
}
