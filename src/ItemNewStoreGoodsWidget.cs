/*
 * Create instantiates one pack item, places it 120 units lower for each index, labels it from the
 * shop info and wires its button to Buy. Buy runs the purchase with a confirm dialog and calls the
 * bought callback with the item's object only on success.
 */
using UnityEngine;

/// <summary>
/// A coin or N2O pack in the title bar's shop drawer, bought by a click.
/// </summary>
public class ItemNewStoreGoodsWidget : MonoBehaviour
{
	public UILabel labelName;
	public LabelButtonWidget btnBuy;

	private AbstractController parent;
	private ShopInfo shopInfo;
	private UIEventListener.VoidDelegate delBought;

	public static ItemNewStoreGoodsWidget Create (AbstractController parent, GameObject container, ShopInfo info, int index, UIEventListener.VoidDelegate bought)
	{
		GameObject go = (GameObject)Instantiate (Resources.Load ("Prefab/Component/ItemNewStoreGoods"));
		go.name = "ItemNewStoreGoods" + index;
		go.transform.parent = container.transform;
		go.transform.localPosition = new Vector3 (0, -120 * index, 0);
		go.transform.localScale = Vector3.one;
		ItemNewStoreGoodsWidget item = go.GetComponent<ItemNewStoreGoodsWidget> ();
		item.parent = parent;
		item.shopInfo = info;
		item.delBought = bought;
		item.labelName.text = string.Format (i18n.GetString (info.GoodNameId), info.GoodAmountOrId);
		// The price is in hundredths, so 600 shows as 6.
		item.btnBuy.SetLabel (string.Format (i18n.GetString (496), info.PharseCurrency / 100f));
		item.btnBuy.SetDelegate (item.Buy);
		return item;
	}

	private void Buy (GameObject button)
	{
		// No fail callback is passed, so a failed or cancelled payment does nothing here.
		BuyInfoModel.Buy (shopInfo.BuyInfo, parent, BuySuccess);
	}

	private void BuySuccess (string msg)
	{
		delBought (gameObject);
	}
}
