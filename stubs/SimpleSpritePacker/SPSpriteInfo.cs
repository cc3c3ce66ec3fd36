// Stand-in for the Simple Sprite Packer editor add-on's sprite info: SPAction only holds it as a
// field, so it is empty.
using System;

namespace SimpleSpritePacker
{
	[Serializable]
	public class SPSpriteInfo
	{
	}
}
