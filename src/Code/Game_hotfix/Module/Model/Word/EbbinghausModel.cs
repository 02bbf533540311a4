/*
 * Declares an empty model; all its behavior comes from BaseModel and IBaseModel.
 */
namespace Code.Game_hotfix.Module.Model.Word
{
    using Code.Game_hotfix.GameLib;
    public class EbbinghausModel : BaseModel<EbbinghausModel>, IBaseModel
    {

    }
}
