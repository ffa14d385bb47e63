/*
 * Maps each shop product id to its count in a dictionary built by the constructor; the price
 * constants sit beside each pack but are not placed in the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class mStoreInventory
{

	/// <summary>
	/// Public and mutable after construction; counts are looked up by product id.
	/// </summary>
	public Dictionary<string, int> items;

	public const string SHOP_PACK_0_ID = "shop_pack_0";
	/// <summary>
	/// Pack 0 grants nothing and pack 1 grants 2.
	/// </summary>
	public const int SHOP_PACK_0_COUNT = 0;
	public const float SHOP_PACK_0_PRICE =  0.99f;

	public const string SHOP_PACK_1_ID = "shop_pack_1";
	public const int SHOP_PACK_1_COUNT = 2;
	public const float SHOP_PACK_1_PRICE = 1.99f;

    public const string SHOP_PACK_2_ID = "shop_pack_2";
    public const int SHOP_PACK_2_COUNT = 1000;
    public const float SHOP_PACK_2_PRICE = 1.99f;

	public const string SHOP_PACK_3_ID = "shop_pack_3";
	public const int SHOP_PACK_3_COUNT = 5000;
	public const float SHOP_PACK_3_PRICE = 2.99f;

    public const string SHOP_PACK_4_ID = "shop_pack_4";
    public const int SHOP_PACK_4_COUNT = 20000;
    public const float SHOP_PACK_4_PRICE = 3.99f;


    /// <summary>
    /// Currency id kept apart from the packs; it is not added to items.
    /// </summary>
    public const string SHOP_CURRENCY_ID  = "currency_shop";

	public mStoreInventory()
	{
		items = new Dictionary<string, int>();
		// Dictionary.Add throws on a repeated key, so every pack id must be distinct.
		items.Add(SHOP_PACK_0_ID, SHOP_PACK_0_COUNT);
        items.Add(SHOP_PACK_1_ID, SHOP_PACK_1_COUNT);
        items.Add(SHOP_PACK_2_ID, SHOP_PACK_2_COUNT);
        items.Add(SHOP_PACK_3_ID, SHOP_PACK_3_COUNT);
        items.Add(SHOP_PACK_4_ID, SHOP_PACK_4_COUNT);
    }
}
