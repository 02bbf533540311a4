/*
 * Runs a three-choice quiz where the user picks the explanation that matches the shown word. One
 * button, at a random index, gets the word's real explanation, and the others get simplified
 * explanations of random local dictionary words. Each button's game_event_param holds the text it
 * shows, and a click sends that text back for comparison. A right pick continues the practise. A
 * wrong pick records the word as an error and shakes the chosen button.
 */
using System;
using System.Collections.Generic;
using BDFramework.UFlux;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User.VO;
using Code.Game_hotfix.Module.Model.Word;
using DG.Tweening;
using Game.Data.Local;
using Game.GameCore;
using UnityEngine;
using UnityEngine.UI;

namespace Code.Game_hotfix.Module.View
{
	[UI((int)WinEnum.PractiseChooseExplainPage, "Windows/Word/PractiseChooseExplainPage")]
	public class PractiseChooseExplainPageView : BasePractisePageView
	{
		[TransformPath("top/desc_text")]
		Text desc_text;

		[TransformPath("pronounce")]
		Text pronounce;

		[TransformPath("word")]
		Text word;

		[TransformPath("btn_item_1")]
		GameButton btn_item_1;
		[TransformPath("btn_item_2")]
		GameButton btn_item_2;
		[TransformPath("btn_item_3")]
		GameButton btn_item_3;
		UserPractiseWordVo wordInfo;
		List<GameButton> btnItems = new List<GameButton>();
		public PractiseChooseExplainPageView(string path) : base(path)
		{
		}
		public override void Init()
		{
			base.Init();
			this.initEvent();
			this.initView();
			this.desc_text.text = BaseModel<SwitchPractiseModel>.getInstance().getCurrPractiseCountDesc();
		}

		private void initEvent()
		{
			AddEventListener("CLICK_TO_CLOSE_PRACTISE_PAGE", o =>
			{
				closeSelf();
			});
			AddEventListener("CLICK_TO_CHOOSE_RIGHT_EXPLAIN", o =>
			{
				this.checkRightAnswer(o.ToString());
			});
			AddEventListener("CLICK_TO_SHOW_WORD_INFO_PAGE", o =>
			{
				// Opening the word info counts as a miss and records the word as an error.
				this.addErrorTestWord(this.word.text);
				showWordInfoPage(this.word.text);
			});
			AddEventListener("CLICK_TO_PLAY_WORD_AUDIO", o =>
			{
				BaseModel<WordInfoModel>.getInstance().playAudio(this.wordInfo.word);
			});
		}

		private void checkRightAnswer(string answer)
		{
			// The match is an exact string comparison with the raw Explain. The right button's
			// parameter is set to that same raw text, while the other buttons carry simplified
			// text.
			if (wordInfo.Explain == answer)
			{
				SwitchPractiseModelPageView.continnueCurrPracicePage();
				return;
			}
			this.addErrorTestWord(this.wordInfo.word);
			// Every button whose parameter equals the wrong answer shakes in both position and
			// rotation for 0.5 s.
			foreach (var item in btnItems)
			{
				if (item.game_event_param == answer)
				{
					item.transform.DOShakePosition(0.5f, 5, 10, 90, false, true);
					item.transform.DOShakeRotation(0.5f, 10, 10, 90, true);
				}
			}
			return;
		}

		private void initView()
		{
			btnItems.Add(this.btn_item_1);
			btnItems.Add(this.btn_item_2);
			btnItems.Add(this.btn_item_3);
			this.showCurrData();
		}

		public void showCurrData()
		{
			this.wordInfo = BaseModel<SwitchPractiseModel>.getInstance().getCurrPopPractiseWord();
			this.word.text = this.wordInfo.word;
			this.pronounce.text = this.wordInfo.pronouence;
			var localData = BaseModel<UserLearnWordsModel>.getInstance().roundWordFromLocalDic();
			// count indexes both the buttons and localData, so localData needs at least as many
			// entries as there are buttons. The slot at rightIndex skips its dictionary entry.
			var rightIndex = CommonsFunc.Range(0, 2);
			var count = 0;
			foreach (var item in btnItems)
			{
				if (count == rightIndex)
				{
					count++;
					continue;
				}
				item.transform.Find("text").GetComponent<Text>().text = changeExplainToSimple(converExplain(localData[count].explain));
				item.game_event_param = changeExplainToSimple(converExplain(localData[count].explain));
				count++;
			}
			this.btnItems[rightIndex].transform.Find("text").GetComponent<Text>().text = this.wordInfo.Explain;
			this.btnItems[rightIndex].game_event_param = this.wordInfo.Explain;
		}

		/// <summary>
		/// Splits on ';', or on the full-width '；' if that gives one part, and keeps the first
		/// part. It then removes dots, spaces, slashes and empty bracket pairs, and cuts text over
		/// 20 characters to 20 plus "...". For example, "n. apple; fruit" becomes "napple".
		/// </summary>
		public string changeExplainToSimple(string explains)
		{
			var exArr = explains.Split(';');
			if (exArr.Length <= 1)
			{
				exArr = explains.Split('；');
			}
			var firstEx = exArr[0];
			firstEx = firstEx.Replace(".", "");
			firstEx = firstEx.Replace("()", "");
			firstEx = firstEx.Replace("[]", "");
			firstEx = firstEx.Replace("{}", "");
			firstEx = firstEx.Replace(" ", "");
			firstEx = firstEx.Replace("/", "");
            if (firstEx.Length > 20)
            {
				firstEx = firstEx.Substring(0, 20) + "...";
            }
			return firstEx;
		}
	}
}
