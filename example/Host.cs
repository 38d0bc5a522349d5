// The host example: it does Unity's part and no more. It starts the game (fresh static state,
// the device's saved PlayerPrefs, scene 0), runs frames of 1/30 s and delivers the typed input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using UnityEngine;

public class Host
{
	TextWriter output;

	public Host(TextWriter output, bool tv, string prefs)
	{
		this.output = output;
		Engine.log = output;
		Engine.Reset();
		PlayerPrefs.Load(prefs);
		// A fresh start, as Unity's script reload gives one: the game's static fields are cleared
		// and run their initializers again, reading the saved data just loaded.
		foreach (Type type in typeof(GlobalInf).Assembly.GetTypes())
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!field.IsLiteral && !field.IsInitOnly && !type.ContainsGenericParameters)
				{
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				}
			}
			if (type.TypeInitializer != null && !type.ContainsGenericParameters)
			{
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				DynamicMethod again = new DynamicMethod("Reinitialize", null, Type.EmptyTypes, type.Module, true);
				ILGenerator il = again.GetILGenerator();
				il.Emit(OpCodes.Call, type.TypeInitializer);
				il.Emit(OpCodes.Ret);
				again.Invoke(null, null);
			}
		}
		GlobalInf.isTVMode = tv;
		Engine.sceneBuilder = Scenes.Build;
		Engine.LoadLevel(0);
	}

	public bool quit
	{
		get { return Engine.quit; }
	}

	/// <summary>
	/// Runs one typed command; a command that names nothing that exists prints one error line.
	/// </summary>
	public void Run(string line)
	{
		string[] w = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			if (w.Length > 0)
			{
				Command(w);
			}
		}
		catch (Exception e)
		{
			output.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
		}
	}

	void Command(string[] w)
	{
		KeyCode key;
		switch (w[0])
		{
			case "scene":
				Engine.LoadLevel(int.Parse(w[1]));
				break;
			case "wait":
				Frames((int)Math.Round(Number(w[1]) * 30));
				break;
			case "tap":
				Touch(w.Length == 3 ? new Vector2(Number(w[1]), Number(w[2])) : Center(w[1]), TouchPhase.Began);
				Frames(1);
				End();
				break;
			case "hold":
				if (Enum.TryParse(w[1], out key))
				{
					Input.held.Add(key);
				}
				else
				{
					Touch(Center(w[1]), TouchPhase.Began);
				}
				break;
			case "release":
				Input.held.Clear();
				End();
				break;
			case "drag":
				Vector2 at = new Vector2(480, 320);
				Touch(at, TouchPhase.Began);
				Frames(1);
				for (int i = 0; i < 10; i++)
				{
					Vector2 step = new Vector2(Number(w[1]) / 10, Number(w[2]) / 10);
					at = new Vector2(at.x + step.x, at.y + step.y);
					Input.touches[0] = new Touch { position = at, deltaPosition = step, phase = TouchPhase.Moved };
					Frames(1);
				}
				End();
				break;
			case "key":
				Input.held.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
				Frames(1);
				Input.held.Clear();
				Frames(1);
				break;
			case "axis":
				Input.axes[string.Join(" ", w[1..^1])] = Number(w[^1]);
				break;
			case "tilt":
				Input.acceleration = new Vector3(Number(w[1]), 0, 0);
				break;
			case "crash":
				// The physics engine's trigger: the player car runs into traffic.
				Engine.Send(Find("PlayerCar"), "OnTriggerEnter", Find("traffic").GetComponent<Collider>());
				break;
			case "video":
				AdVedioCallBack.Instance.onVideoComplete();
				break;
			case "focus":
				foreach (GameObject go in GameObject.all.ToArray())
				{
					Engine.Send(go, "OnApplicationFocus", bool.Parse(w[1]));
				}
				break;
			case "call":
				Call(w);
				break;
			case "get":
				output.WriteLine(w[1] + " = " + Format(Get(w[1])));
				break;
			default:
				throw new Exception("unknown command " + w[0]);
		}
	}

	void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.quit; i++)
		{
			Engine.Frame();
		}
	}

	void Touch(Vector2 at, TouchPhase phase)
	{
		Input.touches.Clear();
		Input.touches.Add(new Touch { position = at, phase = phase });
	}

	/// <summary>
	/// Ends the touch that is down, if any, in one more frame.
	/// </summary>
	void End()
	{
		if (Input.touches.Count > 0)
		{
			Touch(Input.touches[0].position, TouchPhase.Ended);
		}
		Frames(1);
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The newest active object of that name (or with a component of a class of that name), else
	/// the newest such.
	/// </summary>
	static GameObject Find(string name)
	{
		Predicate<GameObject> named = go => go.name == name || Array.Exists(go.GetComponents<Component>(), c => c.GetType().Name == name);
		GameObject found = GameObject.all.FindLast(go => named(go) && go.activeInHierarchy) ?? GameObject.all.FindLast(named);
		if (found == null)
		{
			throw new Exception("no object named " + name);
		}
		return found;
	}

	/// <summary>
	/// The middle of the object's texture, placed as GameButton places it.
	/// </summary>
	static Vector2 Center(string name)
	{
		GameObject go = Find(name);
		Rect r = go.guiTexture.pixelInset;
		return new Vector2(go.transform.position.x * Screen.width + r.width / 2, go.transform.position.y * Screen.height + r.height / 2);
	}

	/// <summary>
	/// NAME.MEMBER: a field or property of the named object or one of its components, or a static
	/// one of the named class.
	/// </summary>
	static object Get(string path)
	{
		string[] parts = path.Split('.');
		if (parts.Length == 1)
		{
			return Find(path);
		}
		Type type = typeof(GlobalInf).Assembly.GetType(parts[0]) ?? typeof(Time).Assembly.GetType("UnityEngine." + parts[0]);
		if (type != null && (type.GetField(parts[1], BindingFlags.Public | BindingFlags.Static) != null || type.GetProperty(parts[1], BindingFlags.Public | BindingFlags.Static) != null))
		{
			return Member(type, null, parts[1]);
		}
		object value = Find(parts[0]);
		for (int i = 1; i < parts.Length; i++)
		{
			value = Member(value, parts[i]);
		}
		return value;
	}

	/// <summary>
	/// A member of the object or, for a GameObject, of one of its components.
	/// </summary>
	static object Member(object target, string name)
	{
		foreach (object t in target is GameObject ? Targets((GameObject)target) : new object[] { target })
		{
			object value = Member(t.GetType(), t, name);
			if (value != Missing.Value)
			{
				return value;
			}
		}
		throw new Exception("no " + name + " on " + target);
	}

	static object[] Targets(GameObject go)
	{
		List<object> targets = new List<object> { go };
		targets.AddRange(go.GetComponents<Component>());
		return targets.ToArray();
	}

	static object Member(Type type, object target, string name)
	{
		BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance;
		FieldInfo field = type.GetField(name, flags);
		if (field != null)
		{
			return field.GetValue(target);
		}
		PropertyInfo property = type.GetProperty(name, flags);
		if (property != null)
		{
			return property.GetValue(target);
		}
		if (target == null)
		{
			throw new Exception("no " + name + " on " + type.Name);
		}
		return Missing.Value;
	}

	static string Format(object value)
	{
		if (value == null)
		{
			return "null";
		}
		if (value is GUIText)
		{
			return ((GUIText)value).text;
		}
		if (value is GUITexture)
		{
			return ((GUITexture)value).pixelInset.ToString();
		}
		if (value is GameObject)
		{
			return ((GameObject)value).activeInHierarchy ? "active" : "inactive";
		}
		if (value is Transform)
		{
			return ((Transform)value).position.ToString();
		}
		if (value is Component)
		{
			return ((Component)value).gameObject.name;
		}
		if (value is float)
		{
			return ((float)value).ToString("0.###", CultureInfo.InvariantCulture);
		}
		if (value is IEnumerable && !(value is string))
		{
			string text = "";
			foreach (object item in (IEnumerable)value)
			{
				text += (text == "" ? "" : ", ") + Format(item);
			}
			return text;
		}
		return value.ToString();
	}

	/// <summary>
	/// call NAME.METHOD ARGS: a public call on the named object or one of its components. An
	/// argument that names an object passes its GameObject, Transform or component.
	/// </summary>
	void Call(string[] w)
	{
		string[] parts = w[1].Split('.');
		foreach (object target in Targets(Find(parts[0])))
		{
			foreach (MethodInfo method in target.GetType().GetMethods())
			{
				ParameterInfo[] ps = method.GetParameters();
				if (method.Name != parts[1] || ps.Length != w.Length - 2)
				{
					continue;
				}
				object[] args = new object[ps.Length];
				for (int i = 0; i < ps.Length; i++)
				{
					Type t = ps[i].ParameterType;
					if (t == typeof(GameObject))
					{
						args[i] = Find(w[i + 2]);
					}
					else if (typeof(Component).IsAssignableFrom(t))
					{
						args[i] = Find(w[i + 2]).GetComponent(t);
					}
					else
					{
						args[i] = Convert.ChangeType(w[i + 2], t, CultureInfo.InvariantCulture);
					}
				}
				object result = method.Invoke(target, args);
				if (method.ReturnType != typeof(void))
				{
					output.WriteLine(w[1] + " = " + Format(result));
				}
				return;
			}
		}
		throw new Exception("no method " + parts[1] + " with " + (w.Length - 2) + " arguments on " + parts[0]);
	}
}
