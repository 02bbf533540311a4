/*
 * Carries a year, month and day, an isAllow flag fixed at construction, and an isFinish flag that
 * starts false.
 */
namespace Code.Game_hotfix.Module.Model
{
    public class DayInfo
    {
        public int year;
        public int month;
        public int day;
        public bool isAllow;
        public bool isFinish = false;
        public DayInfo(int _year, int _month,int _day,bool _isAllow)
        {
            year = _year;
            month = _month;
            day = _day;
            isAllow = _isAllow;
        }
    }
}
