/*
 * Stores book records from BOOK_INFO by id, with a later record replacing an earlier one that has
 * the same id. getBookWordCount looks up a book's word count and returns 0 for an unknown id.
 */
using System.Collections.Generic;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.Word.Vo;
using LitJson;

namespace Code.Game_hotfix.Module.Model.Word {
 public class BookInfoModel : BaseModel<BookInfoModel>, IBaseModel {
  
  public Dictionary<int, BookInfoVo> datas = new Dictionary<int, BookInfoVo>();
  
  public override void initDataListener() {
   setDataListen("BOOK_INFO",false,false);
  }

  public override void updateCommandData(JsonData obj) {
   BookInfoVo vo=new BookInfoVo();
   vo.initData(obj);
   datas[vo.id] = vo;
  }

  public int getBookWordCount(int id) {
   if (datas.ContainsKey(id)) {
    return datas[id].word_count;
   }
   return 0;
  }
 }
}
