using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's scenes, built in code as the Unity player would load them: each object with the
/// values its fields get in the Inspector. Objects are named after the field that holds them.
/// </summary>
public static class Scenes
{
	public const string First = "Init";

	public static void Register(string serverIp, int serverPort)
	{
		Engine.RegisterScene(First, () => Init(serverIp, serverPort));
		Engine.RegisterScene("Scene_Login", Login);
		Engine.RegisterScene("Scene_Waiting", Waiting);
		Engine.RegisterScene("Scene_Playing", Playing);
	}

	static void Init(string serverIp, int serverPort)
	{
		GameObject go = Obj("GameManger", null);
		GameManger game = go.AddComponent<GameManger>();
		game.SERVERIP = serverIp;
		game.SERVERPORT = serverPort;
		game.VERSION_NUM = "1.0.0";
		InitializeGame init = go.AddComponent<InitializeGame>();
		init.noDestroyObjectList = new[] { go };
		init.startSceneName = "Scene_Login";
	}

	static void Login()
	{
		GameObject root = Obj("LoginManager", null);
		root.tag = "SubGameManager";
		LoginManager login = root.AddComponent<LoginManager>();

		login.m_PopupInst = Popups<LoginPopupController>();

		login.m_JoinBox = Obj("m_JoinBox", root);
		Fill(login, login.m_JoinBox, "", "m_join_");
		login.m_CashBox = CashBox(login, root);
		Fill(login, root, "");
	}

	static void Waiting()
	{
		GameObject root = Obj("WaitingManager", null);
		root.tag = "SubGameManager";
		WaitingManager lobby = root.AddComponent<WaitingManager>();

		lobby.m_PopupInst = Popups<WaitingPopupController>();

		RoomListManager rooms = Obj("roomListManager", null).AddComponent<RoomListManager>();
		GameObject roomRow = Engine.NewPrefab("RoomRow");
		Fill(roomRow.AddComponent<RoomController>(), roomRow, "", "", ("m_Member", 8));
		rooms.m_RoomPrefeb = roomRow;
		rooms.m_RoomListView = Obj("m_RoomListView", rooms.gameObject).transform;
		lobby.roomListManager = rooms;

		UserListManager users = Obj("userListManager", null).AddComponent<UserListManager>();
		GameObject userRow = Engine.NewPrefab("UserRow");
		Fill(userRow.AddComponent<UserListItem>(), userRow, "");
		users.m_UserPrefeb = userRow;
		users.m_UserListView = Obj("m_UserListView", users.gameObject).transform;
		lobby.userListManager = users;

		GameObject qnaRow = Engine.NewPrefab("QnaRow");
		Fill(qnaRow.AddComponent<QnaInfoController>(), qnaRow, "");
		lobby.m_QnaInfoPrefeb = qnaRow;
		lobby.m_CashBox = CashBox(lobby, root);
		Fill(lobby, root, "");
		// The amount labels are parsed as numbers, so they start at "0".
		lobby.m_lblInputMoney.text = lobby.m_lblOutputMoney.text = "0";
		lobby.m_lblGumgoInputMoney.text = lobby.m_lblGumgoOutputMoney.text = "0";
	}

	static void Playing()
	{
		GameObject root = Obj("PlayingManager", null);
		root.tag = "SubGameManager";
		PlayingManager table = root.AddComponent<PlayingManager>();

		GameStateController state = Obj("m_StateCtrl", null).AddComponent<GameStateController>();
		state.m_listChatString = new List<string>();
		Fill(state, state.gameObject, "", "", ("m_smallTurn", 4));
		Marks(state);
		state.m_lblChatting.maxLineCount = 5;
		table.m_StateCtrl = state;

		GameButtonController buttons = Obj("m_ButtonCtrl", null).AddComponent<GameButtonController>();
		GameObject bg = buttons.gameObject;
		buttons.PlayingManager = table;
		buttons.BettingButtons = Obj("BettingButtons", bg);
		buttons.buttonBettings = Enumerable.Range(0, 8).Select(i => Add<UIButton>("buttonBettings" + i, buttons.BettingButtons)).ToArray();
		buttons.ChangeButtons = Obj("ChangeButtons", bg);
		buttons.buttonChanges = Enumerable.Range(0, 4).Select(i => Add<UIButton>("buttonChanges" + i, buttons.ChangeButtons)).ToArray();
		buttons.SlideControl = Add<UISlider>("SlideControl", bg);
		buttons.SlideControl.changeTarget = bg;
		buttons.SlideControl.changeMethod = "SetCurrentBetMoney";
		buttons.emoticonBox = Obj("emoticonBox", bg);
		for (int i = 0; i < 4; i++) Add<UISprite>("Con" + i, buttons.emoticonBox).spriteName = "emoticon_" + (i + 1);
		Fill(buttons, bg, "");
		table.m_ButtonCtrl = buttons;

		table.m_Players = new PlayerController[API.MAX_ROOM_PLAYER];
		for (int s = 0; s < API.MAX_ROOM_PLAYER; s++)
		{
			string prefix = "Seat" + s + ".";
			PlayerController seat = table.m_Players[s] = Obj("Seat" + s, null).AddComponent<PlayerController>();
			seat.bettingMoney_all = Obj(prefix + "bettingMoney_all", seat.gameObject);
			Fill(seat, seat.bettingMoney_all, prefix, "bet_");
			Fill(seat, seat.gameObject, prefix, "", ("historyLabel", 3), ("bettingSprite", 8));
			Marks(seat);
			seat.moneyLabel_plus.gameObject.AddComponent<TweenAlpha>();
			seat.emoticonSprite.AddComponent<TweenAlpha>();
			seat.bet_box.gameObject.AddComponent<TweenColor>().to = Color.red;
		}

		GameObject ag = Obj("AnimationManager", null);
		AnimationManager anim = ag.AddComponent<AnimationManager>();
		anim.m_Card = new GameObject[API.MAX_ROOM_PLAYER * API.MAX_PLAYER_CARD];
		for (int k = 0; k < anim.m_Card.Length; k++)
		{
			GameObject card = anim.m_Card[k] = Obj("Card" + k, ag);
			card.transform.localPosition = new Vector3(k / 4 * 100 + k % 4 * 20, 0, 0);
			card.AddComponent<UISprite>();
			if (k < API.MAX_PLAYER_CARD)
			{
				// The local player's cards are buttons; their first tween lifts a selected card.
				card.AddComponent<UIButton>();
				card.AddComponent<UICardButton>().m_CardIndex = k;
				TweenPosition select = card.AddComponent<TweenPosition>();
				select.from = card.transform.localPosition + Vector3.up * 20;
				select.to = card.transform.localPosition;
				select.duration = 0.1f;
			}
			Finish(card.AddComponent<TweenPosition>(), ag, "PlayEnd_CardAnimation");
		}
		anim.m_mainCamera = Obj("m_mainCamera", null).AddComponent<Camera>();
		anim.m_mainCamera.gameObject.tag = "MainCamera";
		anim.m_AnimChip = Chips("m_AnimChip", ag);
		Finish(anim.m_AnimChip.AddComponent<TweenTransform>(), ag, "PlayEnd_ChipAnimation");
		anim.m_WinMark = new GameObject[API.MAX_ROOM_PLAYER];
		for (int s = 0; s < API.MAX_ROOM_PLAYER; s++)
		{
			GameObject mark = anim.m_WinMark[s] = Obj("m_WinMark" + s, ag, false);
			mark.AddComponent<UISprite>().spriteName = "winmark";
			TweenPosition drop = mark.AddComponent<TweenPosition>();
			drop.from = Vector3.up * 30;
			drop.duration = 0.3f;
		}
		Fill(anim, ag, "", "", ("m_MemberChipPos", API.MAX_ROOM_PLAYER));
		for (int s = 0; s < API.MAX_ROOM_PLAYER; s++) anim.m_MemberChipPos[s].localPosition = new Vector3(s * 100, -50, 0);
		anim.m_CenterChipPos.localPosition = new Vector3(350, 100, 0);
		anim.m_ServiceCardPos.localPosition = new Vector3(350, 200, 0);

		table.m_ChipGroupInst = Chips("m_ChipGroupInst", root).GetComponent<ChipGroupController>();
		table.m_WarningBox = Obj("m_WarningBox", root);
		table.m_WarningBox.AddComponent<UISprite>();
		Finish(table.m_WarningBox.AddComponent<TweenAlpha>(), root, "WarningBoxClose").duration = 2f;
		table.m_WarningBox.AddComponent<AudioSource>().clip = new AudioClip { name = "warning" };
		table.m_warningText = Add<UILabel>("m_warningText", table.m_WarningBox);
		Fill(table, root, "");

		AudioManager audio = Obj("AudioManager", null).AddComponent<AudioManager>();
		// Source 0 plays the count sound, which loops until it is stopped.
		audio.m_AudioSource = Enumerable.Range(0, 4).Select(i => audio.gameObject.AddComponent<AudioSource>()).ToArray();
		audio.m_AudioSource[0].loop = true;
		audio.m_AudioClip = Enum.GetNames(typeof(AudioClipListInfo)).Select(n => new AudioClip { name = n }).ToArray();
	}

	/// <summary>A cash box with its two labels and money buttons, each with a label holding an amount.</summary>
	static GameObject CashBox(Component owner, GameObject parent)
	{
		GameObject box = Obj("m_CashBox", parent);
		Fill(owner, box, "", "CashView_");
		string[] amounts = { "10000", "50000", "100000" };
		for (int i = 0; i < amounts.Length; i++)
			Add<UILabel>("MoneyButton" + i + ".label", Obj("MoneyButton" + i, box)).text = amounts[i];
		return box;
	}

	/// <summary>
	/// The popup controller with one mask layer and its popups (the fields holding a popup with a width
	/// tween): each hidden, its tween ending in its PlayEnd_MessageBoxTween, with one widget to hide.
	/// </summary>
	static T Popups<T>() where T : MonoBehaviour
	{
		T controller = Obj("m_PopupInst", null).AddComponent<T>();
		typeof(T).GetField("m_MaskLayer").SetValue(controller, new[] { Obj("m_MaskLayer0", controller.gameObject, false) });
		foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.FieldType.GetField("m_tweenInst") != null))
		{
			GameObject go = Obj(f.Name, controller.gameObject, false);
			Component popup = go.AddComponent(f.FieldType);
			TweenWidth tween = Finish(go.AddComponent<TweenWidth>(), go, "PlayEnd_MessageBoxTween");
			tween.duration = 0.2f;
			f.FieldType.GetField("m_tweenInst").SetValue(popup, tween);
			f.FieldType.GetField("m_hiddenWidgets").SetValue(popup, new[] { Obj(f.Name + ".m_hiddenWidgets0", go) });
			Fill(popup, go, f.Name + ".");
			f.SetValue(controller, popup);
		}
		return controller;
	}

	/// <summary>A chip group: 13 stacks, one per chip class, each stacking copies of a chip prefab.</summary>
	static GameObject Chips(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		GameObject chip = Engine.NewPrefab("Chip");
		chip.AddComponent<UISprite>();
		go.AddComponent<ChipGroupController>().m_ChipUnitInst = Enumerable.Range(0, API.MAX_CHIP_CLASS).Select(i =>
		{
			ChipUnitController unit = Add<ChipUnitController>(name + ".Unit" + i, go);
			unit.m_ChipPrefeb = chip;
			unit.m_SpriteName = "chip" + i;
			return unit;
		}).ToArray();
		return go;
	}

	static T Finish<T>(T tween, GameObject target, string method) where T : UITweener
	{
		tween.finishTarget = target;
		tween.finishMethod = method;
		return tween;
	}

	static GameObject Obj(string name, GameObject parent, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent) where T : Component => Obj(name, parent).AddComponent<T>();

	static readonly Type[] parts = { typeof(GameObject), typeof(Transform), typeof(UILabel), typeof(UISprite), typeof(UIInput), typeof(UIPopupList) };

	/// <summary>
	/// Gives every unset public field of the component whose name starts with only, and that holds an
	/// object, a transform, a label, a sprite, an input or a popup list, a new object under parent named
	/// prefix + the field's name. An array field gets as many, numbered from 0, when its size is given.
	/// An object field's object carries a sprite, blank until the code names one.
	/// </summary>
	static void Fill(Component owner, GameObject parent, string prefix, string only = "", params (string field, int size)[] arrays)
	{
		foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (!f.Name.StartsWith(only) || f.GetValue(owner) != null || !parts.Contains(type)) continue;
			if (!f.FieldType.IsArray)
			{
				f.SetValue(owner, Part(type, prefix + f.Name, parent));
				continue;
			}
			int size = arrays.FirstOrDefault(a => a.field == f.Name).size;
			Array array = Array.CreateInstance(type, size);
			for (int i = 0; i < size; i++) array.SetValue(Part(type, prefix + f.Name + i, parent), i);
			if (size > 0) f.SetValue(owner, array);
		}
	}

	/// <summary>
	/// The component's marks (its object fields) start hidden, and a blank sprite of theirs is named
	/// after its field, so that a shown mark can be seen.
	/// </summary>
	static void Marks(Component owner)
	{
		foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			foreach (GameObject go in (f.GetValue(owner) as GameObject[]) ?? new[] { f.GetValue(owner) as GameObject })
			{
				if (go == null) continue;
				go.SetActive(false);
				if (go.GetComponent<UISprite>() is UISprite sprite && sprite.spriteName == "") sprite.spriteName = go.name.Substring(go.name.IndexOf('.') + 1);
			}
	}

	static object Part(Type type, string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		if (type == typeof(Transform)) return go.transform;
		if (type != typeof(GameObject)) return go.AddComponent(type);
		go.AddComponent<UISprite>();
		return go;
	}
}
