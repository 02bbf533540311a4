using System;
using UnityEngine.UI;

namespace Game.GameCore
{
    /// <summary>
    /// A button that, on click, dispatches game_event with game_event_param ("" when unset). A
    /// disabled button does nothing; a grey one only runs its grey callback.
    /// </summary>
    public class GameButton : Button
    {
        public string game_event;
        public string game_event_param = "";
        public bool _isSelect;
        private bool isGray;
        private Action grayFunc;

        public GameButton()
        {
            onClick.AddListener(click);
        }

        private void click()
        {
            if (!enabled)
            {
                return;
            }
            if (isGray)
            {
                if (grayFunc != null) grayFunc();
                return;
            }
            GameEventManager.DispatchEvent(game_event, game_event_param ?? "");
        }

        public void showSelectStatus(bool isSelect)
        {
            _isSelect = isSelect;
        }

        public void setGray()
        {
            isGray = true;
        }

        public void unGray()
        {
            isGray = false;
        }

        public void setGrayFunc(Action func)
        {
            grayFunc = func;
        }
    }
}
