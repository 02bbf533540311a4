/*
 * Shows one word card at a time during daily learning: the word, its pronunciation, its
 * explanation and progress as "index/daily count". Init prepares the model's current word,
 * registers the button events and shows the first word. When the model has no word left, a finish
 * page closes this view, reports the learning to the server and then opens the main page.
 */
using BDFramework.UFlux;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User;
using Code.Game_hotfix.Module.Model.Word;
using DG.Tweening;
using Game.Data.Local;
using Game.GameCore;
using UnityEngine;
using UnityEngine.UI;

namespace Code.Game_hotfix.Module.View
{
	[UI((int)WinEnum.LearnPage, "Windows/Word/LearnPage")]
	public class LearnPageView : BaseGameView
	{
		public LearnPageView(string path) : base(path)
		{
		}
		[TransformPath("top/desc_text")]
		public Text desc_text;
		[TransformPath("word")]
		public Text word;
		[TransformPath("pronounce")]
		public Text pronounce;
		[TransformPath("explain")]
		public Text explain;

		public override void Init()
		{
			// Runs before the first showCurrWord below, which reads the model's current word.
			BaseModel<UserBookLearnWordsModel>.getInstance().initCurrWord();
			base.Init();
			AddEventListener("CLICK_TO_CLOSE_LEARN_PAGE", o =>
			{
				// Only the confirm callback is given. Declining leaves the learning page open.
				ModuleHelper.ShowAlertWindow("本次学习未完成，确定退出学习吗？", () =>
				{
					ModuleManager.OpenModule(WinEnum.MAIN_PAGE);
				});
			});
			AddEventListener("CLICK_TO_PLAY_WORD_AUDIKO", o =>
			{
				BaseModel<WordInfoModel>.getInstance().playAudio(word.text);
			});
			AddEventListener("CLICK_TO_SHOW_WORD_INFO", o =>
			{
				ModuleHelper.showWordInfo(word.text);
			});
			AddEventListener("CLICK_TO_OPEN_SEARCH", o =>
			{
				ModuleManager.OpenModule(WinEnum.SearchWordPageController);
			});
			AddEventListener("CLICK_TO_LEARN_NEXT_WORD", o =>
			{
				// The next-word event only re-reads getCurrWord, so any move to the next word has
				// to happen inside the model.
				showCurrWord();
			});
			showCurrWord();
		}

		public void showCurrWord()
		{
			var currWord = BaseModel<UserBookLearnWordsModel>.getInstance().getCurrWord();
			// null means no word is left to learn today.
			if (currWord == null)
			{
				ModuleHelper.showFinishPage(1, () =>
				{
					this.closeSelf();
					//完成今日学习
					BaseModel<UserBookLearnWordsModel>.getInstance().API_addLearnWOrd(() =>
					{
						ModuleManager.OpenModule(WinEnum.MAIN_PAGE);
					});
				});
				return;
			}
			var learnIndex = BaseModel<UserBookLearnWordsModel>.getInstance().CurrLearnIndex;
			var totalLearCount = BaseModel<UserModel>.getInstance().data.daily_learn_count;
			// For example, learnIndex 3 and daily_learn_count 20 show "3/20".
			desc_text.text = learnIndex.ToString() + "/" + totalLearCount.ToString();
			this.word.text = currWord.word;
			this.pronounce.text = "[" + currWord.prounce + "]";
			this.explain.text = currWord.explain;
			playWordAudio(currWord.word);
		}
	}
}
