/*
 * Declares two callback delegate types, one taking a CEvent and one taking no arguments.
 */
using Sanguo.Data;
using Sanguo.Data.User;
using UnityEngine;

public delegate void DataEventHandlerFunction(CEvent e);
public delegate void EventHandlerFunction();
