/*
 * Keeps a three-slot item bar in which each slot index ties together a stored sprite name, an icon
 * sprite, a frame sprite and two tap flags. An empty name together with a hidden icon marks a free
 * slot. Pickups go through ItemGetAction into ItemGet, which copies the picked object's sprite
 * into the slot at ItemEmpty and then recounts the filled slots. UseItemViewDisable removes an
 * item and points ItemEmpty back at the first free slot. Taps on a slot go through UseItem, which
 * cycles through select, open the detail view through BtnManager, and close. Start allocates every
 * per-slot array, so the other methods depend on it having run.
 */
using System;
using System.Collections;
using UnityEngine;

public class ItemManager : Singleton<ItemManager>
{
	public ItemManager()
	{
	}
	
	/// <summary>
	/// Each scene needs objects named UseItem1 to UseItemN and UseItemBox1 to UseItemBoxN, where N
	/// is ItemMax (3); if one is missing, Find returns null and the GetComponent calls throw.
	/// </summary>
	private void Start()
	{
		this.gameManager = GameObject.Find("GameManager");
		this.btnManager = Singleton<BtnManager>.Instance;
		this.flagManager = Singleton<FlagManager>.Instance;
		this.serifManager = Singleton<SerifManager>.Instance;
		this.SpriteName = new string[this.ItemMax];
		this.UseItemObj = new GameObject[this.ItemMax];
		this.UseItemSprite = new tk2dSprite[this.ItemMax];
		this.UseItemBoxSprite = new tk2dSprite[this.ItemMax];
		this.ItemPush = new bool[this.ItemMax];
		this.ItemUpPush = new bool[this.ItemMax];
		for (int i = 0; i < this.UseItemObj.Length; i++)
		{
			this.UseItemObj[i] = GameObject.Find("UseItem" + (i + 1));
			this.UseItemBoxSprite[i] = GameObject.Find("UseItemBox" + (i + 1)).GetComponent<tk2dSprite>();
			this.UseItemSprite[i] = this.UseItemObj[i].GetComponent<tk2dSprite>();
			this.ItemPush[i] = false;
			this.ItemUpPush[i] = false;
			// String.Empty is the free-slot marker that isMaxItemStrage and the fallback search in
			// ItemGet test for.
			this.SpriteName[i] = string.Empty;
		}
	}
	
	/// <summary>
	/// Unselects the slot that holds the named item, for when its detail view is closed from
	/// elsewhere. If no slot holds that name, slotIndex stays 0, so slot 0 is the one cleared.
	/// </summary>
	public void BtnClose2Push(string _itemUpName)
	{
		int slotIndex = 0;
		for (int i = 0; i < this.SpriteName.Length; i++)
		{
			if (this.SpriteName[i] == _itemUpName)
			{
				slotIndex = i;
				break;
			}
		}
		this.UseItemBoxSprite[slotIndex].SetSprite("item_box_off");
		this.ItemPush[slotIndex] = false;
		this.ItemUpPush[slotIndex] = false;
	}
	
	/// <summary>
	/// _no is 1-based (1 to 3). A tap on a slot with a hidden icon does nothing; on a filled slot
	/// the first tap selects it and later taps go to PushedDecision.
	/// </summary>
	public void UseItem(int _no)
	{
		if (this.UseItemSprite[_no - 1].renderer.enabled)
		{
			if (!this.ItemPush[_no - 1])
			{
				this.PushFlagOn(_no);
			}
			else
			{
				this.PushedDecision(_no);
			}
		}
	}
	
	/// <summary>
	/// Selecting a different slot from the last one first clears every slot, so at most one frame
	/// shows as on; selecting the same slot again skips the reset.
	/// </summary>
	private void PushFlagOn(int _no)
	{
		if (_no != this.preTapItemBox)
		{
			this.ResetPushFlag();
		}
		AudioController.Play("アイテムユーズ_オン");
		this.UseItemBoxSprite[_no - 1].SetSprite("item_box_on");
		this.ItemPush[_no - 1] = true;
		this.preTapItemBox = _no;
	}
	
	private void ResetPushFlag()
	{
		for (int i = 0; i < this.ItemPush.Length; i++)
		{
			this.ItemPush[i] = false;
			this.UseItemBoxSprite[i].SetSprite("item_box_off");
		}
	}
	
	/// <summary>
	/// A tap on an already selected slot takes one of three paths. A second tap on the same slot
	/// opens the detail view and sets ItemUpPush. A third tap unselects the slot and closes the
	/// view. A tap that does not match preTapItemBox moves the selection to the tapped slot.
	/// </summary>
	private void PushedDecision(int _no)
	{
		if (_no == this.preTapItemBox && !this.ItemUpPush[_no - 1])
		{
			this.btnManager.GimmicItemAction(this.SpriteName[_no - 1], true);
			this.ItemUpPush[_no - 1] = true;
		}
		else if (_no == this.preTapItemBox && this.ItemUpPush[_no - 1])
		{
			this.UseItemBoxSprite[_no - 1].SetSprite("item_box_off");
			this.ItemPush[_no - 1] = false;
			this.ItemUpPush[_no - 1] = false;
			this.btnManager.GimmicItemClose();
		}
		else
		{
			this.ResetPushFlag();
			this.PushFlagOn(_no);
		}
	}
	
	/// <summary>
	/// The three overloads differ only in how the picked-up source is hidden. When every slot is
	/// full, the pickup is refused, the full-bag dialogue coroutine runs and the source stays
	/// visible; otherwise _close also closes the gimmick view.
	/// </summary>
	public void ItemGetAction(int _no, GameObject _object = null, bool _sound = true, bool _close = true)
	{
		if (this.isMaxItemStrage())
		{
			base.StartCoroutine(this.serifManager.ItemMaxSerif());
			return;
		}
		this.ItemGet(_no, _sound);
		if (_object != null)
		{
			_object.SetActive(false);
		}
		if (_close)
		{
			this.btnManager.GimmicItemClose();
		}
	}
	
	public void ItemGetAction(int _no, tk2dSprite _sprite = null, bool _sound = true, bool _close = true)
	{
		if (this.isMaxItemStrage())
		{
			base.StartCoroutine(this.serifManager.ItemMaxSerif());
			return;
		}
		this.ItemGet(_no, _sound);
		if (_sprite != null)
		{
			_sprite.gameObject.SetActive(false);
			MyException.SetActive(_sprite, false);
		}
		if (_close)
		{
			this.btnManager.GimmicItemClose();
		}
	}
	
	public void ItemGetAction(int _no, UISprite _sprite = null, bool _sound = true, bool _close = true)
	{
		if (this.isMaxItemStrage())
		{
			base.StartCoroutine(this.serifManager.ItemMaxSerif());
			return;
		}
		this.ItemGet(_no, _sound);
		if (_sprite != null)
		{
			_sprite.gameObject.SetActive(false);
			MyException.SetActive(_sprite, false);
		}
		if (_close)
		{
			this.btnManager.GimmicItemClose();
		}
	}
	
	/// <summary>
	/// An empty _name matches any free slot, so the call returns true whenever the bar is not full.
	/// </summary>
	public bool CheckHaveItem(string _name)
	{
		for (int i = 0; i < this.SpriteName.Length; i++)
		{
			if (this.SpriteName[i] == _name)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Returns the name in the first selected slot, or string.Empty when nothing is selected; the
	/// tap logic keeps at most one slot selected.
	/// </summary>
	public string GetUsingItemName()
	{
		for (int i = 0; i < this.ItemPush.Length; i++)
		{
			if (this.ItemPush[i])
			{
				return this.SpriteName[i];
			}
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Renames every slot holding _nowItemName and swaps its icon to the sprite named _changeName.
	/// Leaving _changeName empty changes nothing.
	/// </summary>
	public void ChangeItemState(string _nowItemName, string _changeName = "")
	{
		for (int i = 0; i < this.ItemPush.Length; i++)
		{
			if (this.SpriteName[i] == _nowItemName && _changeName != string.Empty)
			{
				this.UseItemSprite[i].SetSprite(_changeName);
				this.SpriteName[i] = _changeName;
			}
		}
	}
	
	/// <summary>
	/// Succeeds only when the named item is both held and currently selected, and then records it
	/// in usedItemName; _nowDisable is not read.
	/// </summary>
	public bool UseItemCheck(string _name = "", bool _nowDisable = false)
	{
		if (_name == string.Empty)
		{
			Debug.Log("アイテム名が設定されてないよ！！！");
			return false;
		}
		for (int i = 0; i < this.ItemPush.Length; i++)
		{
			if (this.ItemPush[i] && this.SpriteName[i] == _name)
			{
				this.UsedItemNameChecker(_name);
				return true;
			}
		}
		return false;
	}
	
	private void UsedItemNameChecker(string _name)
	{
		this.usedItemName = _name;
	}
	
	/// <summary>
	/// Blocks taps by turning off each slot's collider and greys both sprites;
	/// DisableItemBoxProtect undoes both by restoring white.
	/// </summary>
	public void EnableItemBoxProtect()
	{
		for (int i = 0; i < this.UseItemObj.Length; i++)
		{
			this.UseItemObj[i].collider.enabled = false;
			this.UseItemBoxSprite[i].color = Color.gray;
			this.UseItemSprite[i].color = Color.gray;
		}
	}
	
	public void DisableItemBoxProtect()
	{
		for (int i = 0; i < this.UseItemObj.Length; i++)
		{
			this.UseItemObj[i].collider.enabled = true;
			this.UseItemBoxSprite[i].color = Color.white;
			this.UseItemSprite[i].color = Color.white;
		}
	}
	
	/// <summary>
	/// Clears every slot holding the name and resets its scale and tap flags. In the same pass,
	/// ItemEmpty becomes the lowest slot with a hidden icon. For example, with slot 0 filled and
	/// slot 1 removed, ItemEmpty becomes 1; if no icon is hidden, it keeps its old value.
	/// </summary>
	public void UseItemViewDisable(string UseItemName)
	{
		bool foundEmpty = false;
		for (int i = 0; i < this.UseItemSprite.Length; i++)
		{
			if (UseItemName == this.SpriteName[i])
			{
				this.SpriteName[i] = string.Empty;
				this.UseItemSprite[i].gameObject.renderer.enabled = false;
				this.UseItemSprite[i].scale = Vector3.one;
				this.UseItemBoxSprite[i].SetSprite("item_box_off");
				this.ItemPush[i] = false;
				this.ItemUpPush[i] = false;
			}
			if (!this.UseItemSprite[i].renderer.enabled && !foundEmpty)
			{
				foundEmpty = true;
				this.ItemEmpty = i;
			}
		}
	}
	
	/// <summary>
	/// The bar counts as full when no slot name is string.Empty; with ItemMax 3, holding three
	/// items returns true.
	/// </summary>
	public bool isMaxItemStrage()
	{
		int itemCount = 0;
		for (int i = 0; i < this.SpriteName.Length; i++)
		{
			if (this.SpriteName[i] != string.Empty)
			{
				itemCount++;
			}
		}
		if (itemCount == this.SpriteName.Length)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// _messageArgment selects the scene object named "Item" plus the number, so 5 finds Item5. Its
	/// sprite id and definition name become the slot's icon and stored name, and the object is
	/// passed to MyException.Disable.
	/// </summary>
	public void ItemGet(int _messageArgment, bool _sound = true)
	{
		if (this.isMaxItemStrage())
		{
			base.StartCoroutine(this.serifManager.ItemMaxSerif());
			return;
		}
		if (_sound)
		{
			AudioController.Play("アイテムゲット_アイテムアップ");
		}
		tk2dSprite component = GameObject.Find("Item" + _messageArgment).GetComponent<tk2dSprite>();
		MyException.Disable(component.gameObject);
		string name = component.GetCurrentSpriteDef().name;
		// Fast path, taken when ItemEmpty already points at a slot with a hidden icon. The icon is
		// reset to unit scale before measuring so the bounds reflect the raw sprite. It is then
		// scaled so its longer side is 86 units; a 172 by 100 sprite gets a scale of 0.5.
		if (!this.UseItemSprite[this.ItemEmpty].renderer.enabled && this.ItemEmpty < this.UseItemSprite.Length)
		{
			this.UseItemSprite[this.ItemEmpty].spriteId = component.spriteId;
			this.SpriteName[this.ItemEmpty] = name;
			this.UseItemSprite[this.ItemEmpty].renderer.enabled = true;
			this.UseItemSprite[this.ItemEmpty].scale = Vector3.one;
			Vector3 size = this.UseItemSprite[this.ItemEmpty].GetUntrimmedBounds().size;
			float longSide = Math.Max(size.x, size.y);
			float scale = 86f / longSide;
			this.UseItemSprite[this.ItemEmpty].scale = new Vector3(scale, scale, 1f);
			this.UseItemBoxSprite[this.ItemEmpty].SetSprite("item_box_off");
		}
		else if (this.ItemEmpty < this.UseItemSprite.Length)
		{
			bool noEmptySlot = true;
			for (int i = 0; i < this.SpriteName.Length; i++)
			{
				if (this.SpriteName[i] == string.Empty)
				{
					this.ItemEmpty = i;
					noEmptySlot = false;
					break;
				}
			}
			if (noEmptySlot)
			{
				return;
			}
			Debug.Log("ItemGet");
			this.UseItemSprite[this.ItemEmpty].spriteId = component.spriteId;
			this.SpriteName[this.ItemEmpty] = name;
			this.UseItemSprite[this.ItemEmpty].renderer.enabled = true;
			this.UseItemSprite[this.ItemEmpty].scale = Vector3.one;
			Vector3 size2 = this.UseItemSprite[this.ItemEmpty].GetUntrimmedBounds().size;
			float longSide = Math.Max(size2.x, size2.y);
			float scale = 80f / longSide;
			this.UseItemSprite[this.ItemEmpty].scale = new Vector3(scale, scale, 1f);
			this.UseItemBoxSprite[this.ItemEmpty].SetSprite("item_box_off");
		}
		// ItemEmpty becomes the number of visible icons, which is the next free index while slots
		// fill from the front; for example, slots 0 and 1 filled gives 2. When the slots have
		// gaps, the fallback search above finds the free slot.
		this.ItemEmpty = 0;
		for (int j = 0; j < this.UseItemSprite.Length; j++)
		{
			if (this.UseItemSprite[j].renderer.enabled)
			{
				this.ItemEmpty++;
			}
		}
	}
	
	/// <summary>
	/// Places the item the same way as ItemGet, without the pickup sound.
	/// </summary>
	public void ItemGet2(int MessageArgment)
	{
		if (this.isMaxItemStrage())
		{
			base.StartCoroutine(this.serifManager.ItemMaxSerif());
			return;
		}
		tk2dSprite component = GameObject.Find("Item" + MessageArgment).GetComponent<tk2dSprite>();
		MyException.Disable(component.gameObject);
		string name = component.GetCurrentSpriteDef().name;
		if (!this.UseItemSprite[this.ItemEmpty].renderer.enabled && this.ItemEmpty < this.UseItemSprite.Length)
		{
			this.UseItemSprite[this.ItemEmpty].spriteId = component.spriteId;
			this.SpriteName[this.ItemEmpty] = name;
			this.UseItemSprite[this.ItemEmpty].renderer.enabled = true;
			this.UseItemSprite[this.ItemEmpty].scale = Vector3.one;
			Vector3 size = this.UseItemSprite[this.ItemEmpty].GetUntrimmedBounds().size;
			float longSide = Math.Max(size.x, size.y);
			float scale = 86f / longSide;
			this.UseItemSprite[this.ItemEmpty].scale = new Vector3(scale, scale, 1f);
			this.UseItemBoxSprite[this.ItemEmpty].SetSprite("item_box_off");
		}
		else if (this.ItemEmpty < this.UseItemSprite.Length)
		{
			bool noEmptySlot = true;
			for (int i = 0; i < this.SpriteName.Length; i++)
			{
				if (this.SpriteName[i] == string.Empty)
				{
					this.ItemEmpty = i;
					noEmptySlot = false;
					break;
				}
			}
			if (noEmptySlot)
			{
				return;
			}
			Debug.Log("ItemGet");
			this.UseItemSprite[this.ItemEmpty].spriteId = component.spriteId;
			this.SpriteName[this.ItemEmpty] = name;
			this.UseItemSprite[this.ItemEmpty].renderer.enabled = true;
			this.UseItemSprite[this.ItemEmpty].scale = Vector3.one;
			Vector3 size2 = this.UseItemSprite[this.ItemEmpty].GetUntrimmedBounds().size;
			float longSide = Math.Max(size2.x, size2.y);
			float scale = 80f / longSide;
			this.UseItemSprite[this.ItemEmpty].scale = new Vector3(scale, scale, 1f);
			this.UseItemBoxSprite[this.ItemEmpty].SetSprite("item_box_off");
		}
		this.ItemEmpty = 0;
		for (int j = 0; j < this.UseItemSprite.Length; j++)
		{
			if (this.UseItemSprite[j].renderer.enabled)
			{
				this.ItemEmpty++;
			}
		}
	}
	
	/// <summary>
	/// Flashes the frame of slot ItemEmpty - 1, which is the last slot filled when slots fill in
	/// order, so ItemEmpty must be at least 1. After 0.1 s it shows the on frame at 105% scale; 0.3
	/// s later it restores the off frame and normal size.
	/// </summary>
	private IEnumerator ItemGetEffect()
	{
		yield return new WaitForSeconds(0.1f);
		this.UseItemBoxSprite[this.ItemEmpty - 1].SetSprite("item_box_on");
		this.UseItemBoxSprite[this.ItemEmpty - 1].transform.localScale = new Vector3(1.05f, 1.05f, 1f);
		yield return new WaitForSeconds(0.3f);
		this.UseItemBoxSprite[this.ItemEmpty - 1].SetSprite("item_box_off");
		this.UseItemBoxSprite[this.ItemEmpty - 1].transform.localScale = new Vector3(1f, 1f, 1f);
		yield break;
	}
	
	private GameObject gameManager;
	
	private BtnManager btnManager;
	
	private FlagManager flagManager;
	
	private SerifManager serifManager;
	
	public string[] SpriteName;
	
	public GameObject[] UseItemObj;
	
	public tk2dSprite[] UseItemSprite;
	
	public tk2dSprite[] UseItemBoxSprite;
	
	/// <summary>
	/// Index of the slot that ItemGet tries first; it is recounted after each placement.
	/// </summary>
	public int ItemEmpty;
	
	/// <summary>
	/// Fixed slot count; Start sizes every per-slot array from it and expects that many UseItem
	/// objects.
	/// </summary>
	private int ItemMax = 3;
	
	public bool[] ItemPush;
	
	/// <summary>
	/// Set while a selected slot's detail view is open, so the next tap on that slot closes the
	/// view instead of opening it again.
	/// </summary>
	public bool[] ItemUpPush;
	
	/// <summary>
	/// 1-based number of the slot selected last; it is 0 until the first selection.
	/// </summary>
	private int preTapItemBox;
	
	public string usedItemName;
}
