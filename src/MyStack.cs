using System.Collections.Generic;

/// <summary>
/// The focused buttons to go back to when a popup closes.
/// </summary>
public class MyStack<T> : Stack<T>
{
}
