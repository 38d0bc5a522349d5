/// <summary>
/// A button's gamepad neighbours in each direction, searched in order for the first active one.
/// </summary>
[System.Serializable]
public class ButtonGroup
{
	public MyButton[] btnListUp = new MyButton[0];
	public MyButton[] btnListDown = new MyButton[0];
	public MyButton[] btnListLeft = new MyButton[0];
	public MyButton[] btnListRight = new MyButton[0];
}
