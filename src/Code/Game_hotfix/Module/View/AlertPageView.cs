/*
 * Shows a modal alert with a message, an optional title and optional button labels, and remembers
 * an OK and a cancel callback. The show method fills the texts and stores the callbacks. Init
 * registers one close event that closes the window and then runs whichever stored callback matches
 * the event's payload.
 */
using System;
using BDFramework.UFlux;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Game.GameCore;
using UnityEngine;
using UnityEngine.UI;

namespace Code.Game_hotfix.Module.View
{
	[UI((int)WinEnum.AlertPage, "Windows/Word/AlertPage")]
	public class AlertPageView : BaseView
	{
		public AlertPageView(string path) : base(path)
		{
		}
		[TransformPath("bg/btn_ok")]
		public GameButton okBtn;
		[TransformPath("bg/btn_cancel")]
		public GameButton cancelBtn;
		[TransformPath("bg/desc")]
		public Text desc;
		[TransformPath("bg/title")]
		public Text title;
		[TransformPath("bg/btn_ok/okbtn_desc")]
		public Text okbtn_desc;
		[TransformPath("bg/btn_cancel/cancelbtn_desc")]
		public Text cancelbtn_desc;
		public Action okcb;
		public Action cancelCb;

		/// <summary>
		/// Empty title, OK text or cancel text leave the label already in the prefab unchanged.
		/// With _justOkButton, the OK button is moved to x = 0, keeping its y, and the cancel
		/// button is hidden.
		/// </summary>
		public void show(string _desc, Action _okcb, Action _cancelCb = null, string _title = "", string _ok_text = "", string _cancel_text = "", bool _justOkButton = false)
		{
			this.okcb = _okcb;
			this.cancelCb = _cancelCb;
			if (_justOkButton)
			{
				okBtn.transform.localPosition = new Vector3(0, okBtn.transform.localPosition.y, 0);
				cancelBtn.gameObject.SetActive(false);
			}
			if (_title != "")
			{
				this.title.text = _title;
			}
			this.desc.text = _desc;
			if (_ok_text != "")
			{
				okbtn_desc.text = _ok_text;
			}
			if (_cancel_text != "")
			{
				cancelbtn_desc.text = _cancel_text;
			}
		}

		public override void Init()
		{
			base.Init();
			// The module is closed before any callback runs. Payload "1" runs okcb, "2" runs
			// cancelCb, and any other payload only closes the window. A null callback is skipped.
			AddEventListener("CLICK_TO_CLOSE_ALERT_PAGE", (o) =>
			{
				ModuleManager.CLoseModule(WinEnum.AlertPage);
				var status = o.ToString();
				switch (status)
				{
					case "1":
						if (okcb != null)
						{
							okcb();
						}
						break;
					case "2":
						if (cancelCb != null)
						{
							cancelCb();
						}
						break;
				}
			});
		}
	}
}
