// The inventory example, the word filter and UITest.
using UnityEngine;
using Xunit;

public class UiExampleTests : SceneTest
{
	static InvDatabase Database(params int[] ids)
	{
		InvDatabase db = Make("db").AddComponent<InvDatabase>();
		// Every item allows levels 2 to 4, which the level range assertions rely on.
		foreach (int id in ids) db.items.Add(new InvBaseItem { id16 = id, minItemLevel = 2, maxItemLevel = 4 });
		return db;
	}

	[Fact]
	public void EquipItemsEquipsKnownIdsWarnsForOthersAndRemovesItself()
	{
		Database(7);
		GameObject hero = Make("hero");
		// Id 7 is in the database and id 99 is not, so one item is equipped and one warning is
		// logged.
		Add<EquipItems>(hero, e => e.itemIDs = new[] { 7, 99 });
		Run();
		InvGameItem item = Assert.Single(hero.GetComponent<InvEquipment>().equippedItems);
		Assert.Equal(7, item.baseItemID);
		Assert.InRange(item.itemLevel, 2, 4);
		Assert.Contains("Can't resolve the item ID of 99", log.ToString());
		Assert.Null(hero.GetComponent<EquipItems>());
	}

	[Fact]
	public void EquipRandomItemEquipsFromTheFirstDatabaseOnClick()
	{
		InvDatabase db = Database(0, 1);
		GameObject btn = Make("btn", ":B");
		EquipRandomItem r = btn.AddComponent<EquipRandomItem>();
		// No equipment is set yet, so this click equips nothing, as the single item below
		// confirms.
		UICamera.Click(btn);
		r.equipment = Make("hero").AddComponent<InvEquipment>();
		UICamera.Click(btn);
		InvGameItem item = Assert.Single(r.equipment.equippedItems);
		// The ids 0 and 1 equal their list positions, so baseItemID indexes db.items directly.
		Assert.Same(db.items[item.baseItemID], item.baseItem);
		Assert.InRange(item.itemLevel, 2, 4);
		db.items.Clear();
		// With the database empty, a click adds no item.
		UICamera.Click(btn);
		Assert.Single(r.equipment.equippedItems);
	}

	[Fact]
	public void UiForTestShowsTheInputMaskedEveryFrame()
	{
		GameObject go = Make("t", "in", "out:L");
		UIInput input = At(go, "in").AddComponent<UIInput>();
		input.text = "不要赌博";
		Add<UIForTest>(go, x => { x.aa = input; x.ll = At<UILabel>(go, "out"); });
		Run();
		// Matched words are replaced by asterisks, and the rest of the text is kept.
		Assert.Equal("不要**", At<UILabel>(go, "out").text);
		input.text = "毒品和诈骗";
		Run();
		Assert.Equal("**和**", At<UILabel>(go, "out").text);
	}

	[Fact]
	public void UiTestFindsTheModelOfAType()
	{
		UITest<PlayerData> t = new UITest<PlayerData>();
		PlayerData one = new PlayerData { _type = 1 };
		t.addModel(new PlayerData { _type = 2 });
		t.addModel(one);
		// getModel returns the added model whose _type matches, and null when there is none.
		Assert.Same(one, t.getModel(1));
		Assert.Null(t.getModel(3));
	}
}
