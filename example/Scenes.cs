// The host example's scenes and prefabs, built the way Unity loads a scene: each controller's
// public GameObject and Component fields get a child object named after the field, carrying that
// component, a blank placeholder texture and an animation. Buttons get places on a grid in the
// upper screen where no two overlap. Fields that the code sets at run time are left alone.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	// Fields that the game's code itself sets at run time.
	static string[] runtime = {
		"ButtonController.payCtl", "ButtonController.endUICtl", "ButtonController.optCtl", "ButtonController.course",
		"ButtonController.tvCourse", "JoyStickCtlMenu.curBtn", "JoyStickCtlMenu.preBtn", "EndUIController.btController",
		"EndUIController.gameUI", "EndUIController.blackPix_hart", "EndUIController.joySitck", "EndUIController.hartController",
		"EndUIController.lvUpCtl", "CouseController.btCtl", "PaySenceController.btCtl", "PaySenceController.endCtl",
		"BuyHartController.blackPix_hart", "BuyHartController.endUI", "LevelUpUIController.joyStick", "LevelUpUIController.endUI",
		"OptionController.btControl", "CreditsController.optCtl", "PlayerCarList.car", "PlayerCarList.preCar" };
	static Dictionary<string, int> slots = new Dictionary<string, int>();
	// The scene's controllers that other controllers' fields point at.
	static List<Component> shared = new List<Component>();

	public static void Build(int index)
	{
		shared.Clear();
		Resources.prefabs["UI/Course"] = () => Course(Make<CouseController>("Course"));
		Resources.prefabs["UI/TVCourse"] = () => Course(Make<TVCouseController>("TVCourse"));
		Resources.prefabs["UI/EndUI"] = EndUI;
		Resources.prefabs["UI/LevelUp"] = () => Wired<LevelUpUIController>("LevelUp").gameObject;
		Resources.prefabs["UI/BuyHart"] = () => Wired<BuyHartController>("BuyHart").gameObject;
		Resources.prefabs["UI/PaySence"] = PaySence;
		Resources.prefabs["UI/Option"] = Option;
		Resources.prefabs["UI/Credits"] = () => Wired<CreditsController>("Credits").gameObject;
		Resources.prefabs["preferbChooseCar/car0"] = () => Wired<PlayerCarInfo>("car0").gameObject;
		Resources.prefabs["preferbChooseCar/car1"] = () => Wired<PlayerCarInfo>("car1").gameObject;
		if (index == 0)
		{
			Menu();
		}
		else
		{
			Race();
		}
	}

	static void Race()
	{
		ButtonController bc = Make<ButtonController>("ButtonController");
		CtrlPlayerCar car = Make<CtrlPlayerCar>("PlayerCar");
		shared.Add(bc);
		shared.Add(car);
		Wire(car);
		Wire(bc);
		Wire(Make<LevelController>("LevelController"));
		Child("traffic", null).AddComponent<Collider>();
		car.upRoad.bluePix.SetActiveRecursively(false);
		bc.courseSource = "UI/Course";
		bc.tvCourseSource = "UI/TVCourse";
		bc.endUIResource = "UI/EndUI";
		bc.optSource = "UI/Option";
		bc.paySenceSource = "UI/PaySence";
		bc.level.text = "1";
		bc.camFCar.height = bc.camFRoad.height = 10;
		bc.mvPlaceAI.DISTANCE = 55;
		bc.nums.animation.lengths["countNum"] = 5;
		Under(bc.pauseSence, bc.bt_Resume, bc.bt_Option, bc.bt_Main);
		Under(bc.repaireSence, bc.nums, bc.moneyNum, bc.bt_Continue, bc.bt_ContinueClose);
		Under(bc.gameUI, bc.bt_accelate, bc.bt_barking, bc.bt_left, bc.bt_right, bc.bt_Pause, bc.changeView, bc.accPic,
			bc.accTouchPic, bc.brakePic, bc.brakeTouchPic, bc.leftPic, bc.leftTouchPic, bc.rightPic, bc.rightTouchPic,
			bc.brakPic, bc.leftArrow, bc.rightArrow, bc.blueLine, bc.littleCar, bc.level, bc.passLvAnimi, bc.passLvVal);
		bc.changeStageNum.AddComponent<GUIText>();
		Under(Child("stageNumPanel", bc.transform), bc.changeStageNum);
		bc.changeStageNum.transform.parent.gameObject.SetActiveRecursively(false);
		bc.blackPix_hart.SetActiveRecursively(false);
		Column(bc.bt_Resume, bc.bt_Option, bc.bt_Main);
		Row(bc.bt_Continue, bc.bt_ContinueClose);
	}

	static void Menu()
	{
		MainMenuControl menu = Make<MainMenuControl>("MainMenuControl");
		ChooseCarController garage = Make<ChooseCarController>("ChooseCarController");
		shared.Add(menu);
		shared.Add(garage);
		Wire(menu);
		Wire(garage);
		VideoCheckController video = Wired<VideoCheckController>("VideoCheckController");
		PlayerCarList list = Wired<PlayerCarList>("PlayerCarList");
		list.carNameList = new string[] { "car0", "car1" };
		list.carList.AddRange(new PlayerCarInfo[2]);
		ChooseLevelCamMove map = Wired<ChooseLevelCamMove>("ChooseLevelCamMove");
		map.sensitivityX = map.sensitivityY = 0.01f;
		LineSwipe swipe = Wired<LineSwipe>("LineSwipe");
		swipe.horizontalSpeed = new Vector3(0, 0, 10);
		swipe.verticalSpeed = new Vector3(15, 0, 0);
		for (int i = 1; i <= 2; i++)
		{
			LevelInfo level = Wired<LevelInfo>("level" + i);
			level.levelNum = i;
			level.transform.position = new Vector3(-20 + 30 * i, 0, 10 - 15 * i);
		}
		Make<senceLight>("light0");
		Make<senceLight>("light1");
		Place(Make<LockButton>("LockButton").gameObject, "LockButton");
		menu.optblack.SetActiveRecursively(false);
		menu.exitGame.gameObject.SetActiveRecursively(false);
		garage.blackPix.SetActiveRecursively(false);
		video.gameObject.SetActiveRecursively(false);
		Row(menu.bt_Play, menu.bt_rate, menu.bt_Sale, menu.bt_Options, menu.bt_MoreGames);
		Row(menu.exitGame.bt_No, menu.exitGame.bt_Yes, menu.exitGame.bt_MoreGame);
		// The dialog sets its buttons' local positions, so each is kept at its own place by a
		// parent standing there: below the grid, 200 px apart in the gamepad's order, so that no
		// two overlap in the normal, small-ad or TV layout.
		MyButton[] exitButtons = { menu.exitGame.bt_No, menu.exitGame.bt_Yes, menu.exitGame.bt_MoreGame };
		for (int i = 0; i < exitButtons.Length; i++)
		{
			MyButton button = exitButtons[i];
			GameObject place = Child(button.gameObject.name + "Place", button.transform.parent);
			place.transform.position = new Vector3((200 + 200 * i) / 960f, 300 / 640f, 0);
			button.transform.parent = place.transform;
			button.transform.localPosition = Vector3.zero;
		}
	}

	static GameObject Course(CouseController course)
	{
		Wire(course);
		Under(course.middleObj, course.bt_check, course.wordMid, course.midPic);
		Under(course.rightObj, course.bt_checkRight, course.wordRight, course.rightBlack);
		Under(course.leftObj, course.bt_checkLeft, course.wordLeft, course.leftBlack);
		Under(course.crashObj, course.bt_crashOk);
		Under(course.truckObj, course.bt_truckOk);
		return course.gameObject;
	}

	static GameObject EndUI()
	{
		EndUIController end = Wired<EndUIController>("EndUI");
		end.hartSource = "UI/BuyHart";
		end.lvUpSource = "UI/LevelUp";
		end.expLine.pixelInset = end.getExpLine.pixelInset = new Rect(0, 0, 677, 10);
		end.hartUI.harts = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			end.hartUI.harts[i] = Child("hart" + i, end.hartUI.transform);
		}
		Row(end.bt_endMain, end.bt_Garage, end.bt_Restart);
		Row(end.bt_addMoney, end.bt_addHart);
		Column(end.bt_addHart, end.bt_Restart);
		Column(end.bt_addMoney, end.bt_endMain);
		return end.gameObject;
	}

	static GameObject Option()
	{
		OptionController option = Wired<OptionController>("Option");
		option.creditsSource = "UI/Credits";
		return option.gameObject;
	}

	static GameObject PaySence()
	{
		PaySenceController pay = Wired<PaySenceController>("PaySence");
		pay.bt_Moneys = new MyButton[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject go = Child("bt_Money" + i, pay.transform);
			pay.bt_Moneys[i] = go.AddComponent<MyButton>();
			Place(go, "PaySence.bt_Money" + i);
		}
		Row(pay.bt_Moneys);
		return pay.gameObject;
	}

	/// <summary>
	/// A scene object with a blank placeholder texture and an animation, under parent.
	/// </summary>
	public static GameObject Child(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 70, 40);
		go.AddComponent<Animation>();
		return go;
	}

	static T Make<T>(string name) where T : Component
	{
		return (T)Child(name, null).AddComponent(typeof(T));
	}

	static T Wired<T>(string name) where T : MonoBehaviour
	{
		T made = Make<T>(name);
		Wire(made);
		return made;
	}

	/// <summary>
	/// Gives each unset public GameObject or Component field a child named after the field; a
	/// field of a shared controller's type points at it, and a new controller is wired in turn.
	/// </summary>
	static void Wire(MonoBehaviour ctl)
	{
		foreach (FieldInfo f in ctl.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type type = f.FieldType;
			if (f.GetValue(ctl) != null || Array.IndexOf(runtime, f.DeclaringType.Name + "." + f.Name) >= 0
				|| (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)))
			{
				continue;
			}
			Component found = shared.Find(c => type.IsInstanceOfType(c));
			if (found != null)
			{
				f.SetValue(ctl, found);
				continue;
			}
			GameObject go = Child(f.Name, ctl.transform);
			if (type == typeof(GameObject))
			{
				f.SetValue(ctl, go);
				continue;
			}
			Component made = go.GetComponent(type) ?? go.AddComponent(type);
			f.SetValue(ctl, made);
			if (made is MyButton || made is GameButton)
			{
				Place(go, f.DeclaringType.Name + "." + f.Name);
			}
			else if (made is MonoBehaviour)
			{
				Wire((MonoBehaviour)made);
			}
		}
	}

	/// <summary>
	/// The button's own place on a 12 x 5 grid of 80 x 48 pixel cells from y = 400 up.
	/// </summary>
	static void Place(GameObject button, string key)
	{
		int slot;
		if (!slots.TryGetValue(key, out slot))
		{
			slot = slots[key] = slots.Count % 60;
		}
		button.transform.position = new Vector3(slot % 12 * 80 / 960f, (400 + slot / 12 * 48) / 640f, 0);
	}

	static void Under(GameObject parent, params object[] items)
	{
		foreach (object item in items)
		{
			(item is GameObject ? ((GameObject)item).transform : ((Component)item).transform).parent = parent.transform;
		}
	}

	/// <summary>
	/// Gamepad neighbours from left to right.
	/// </summary>
	static void Row(params MyButton[] buttons)
	{
		for (int i = 1; i < buttons.Length; i++)
		{
			buttons[i - 1].btnGroup.btnListRight = new MyButton[] { buttons[i] };
			buttons[i].btnGroup.btnListLeft = new MyButton[] { buttons[i - 1] };
		}
	}

	/// <summary>
	/// Gamepad neighbours from top to bottom; each button's list holds every button below (or
	/// above) it, nearest first, so the search passes inactive ones.
	/// </summary>
	static void Column(params MyButton[] buttons)
	{
		for (int i = 0; i < buttons.Length; i++)
		{
			List<MyButton> up = new List<MyButton>(buttons[..i]);
			up.Reverse();
			buttons[i].btnGroup.btnListUp = up.ToArray();
			buttons[i].btnGroup.btnListDown = buttons[(i + 1)..];
		}
	}
}
