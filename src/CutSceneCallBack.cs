/*
 * Base for cut-scene trigger records, carrying one Action field that stays null until assigned.
 */
using System;

public class CutSceneCallBack{
	public Action m_cb;
}
