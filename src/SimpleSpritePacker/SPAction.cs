/*
 * Serializable record of one sprite packer edit, either adding or removing a sprite, with its
 * resource and sprite info.
 */
using System;
using UnityEngine;

namespace SimpleSpritePacker
{
	[Serializable]
	public class SPAction
	{
		public enum ActionType
		{
			Sprite_Add,
			Sprite_Remove,
		}

		public SPAction.ActionType actionType;

		public UnityEngine.Object resource;

		public SPSpriteInfo spriteInfo;
	}
}
