/*
 * Builds a shop with a costume preview of fifteen shirt and fifteen hat pieces, an animated face
 * and three lockItems: a shirt (item 27, cost 30), a hat (item 28, cost 50) and a confirm popup,
 * all sharing the same preview, face and popup references. Tests seed currency and item keys and
 * select an item. They then confirm or close through the popup and check saved keys, renderers and
 * face clips.
 */
using UnityEngine;
using Xunit;

public class ShopTests : Scene
{
	lockItems shirt, hat, popup;
	costumeselector preview;
	faceAnimations face;

	void Shop()
	{
		Engine.Load("shop", () =>
		{
			preview = Add<costumeselector>("preview");
			preview.sPieces = new GameObject[15];
			preview.hPieces = new GameObject[15];
			for (int i = 0; i < 15; i++) (preview.sPieces[i], preview.hPieces[i]) = (Engine.Placeholder("s" + (i + 1)), Engine.Placeholder("h" + (i + 1)));
			face = Add<faceAnimations>("face");
			Engine.Fill(face);
			face.faceSprite = face.gameObject.AddComponent<PackedSprite>();
			foreach (string clip in new[] { "land", "nodhead", "idle", "shakehead", "sleepstand", "jump" }) face.animationTarget.AddClip(clip);
			var confirm = Engine.Placeholder("confirm", "pop");
			shirt = Engine.Placeholder("shirt").AddComponent<lockItems>();
			hat = Engine.Placeholder("hat").AddComponent<lockItems>();
			popup = confirm.AddComponent<lockItems>();
			// The popup is itself a lockItems: selecting an item copies that item's number and
			// cost onto it, and unlockItem on the popup does the buying.
			popup.needsReset = false;
			foreach (lockItems item in new[] { shirt, hat, popup })
			{
				(item.selector, item.guyFace, item.puConfirm, item.popupConfirm) = (preview, face, popup, confirm);
				Engine.Fill(item);
			}
			(shirt.itemNumber, shirt.cost, hat.itemNumber, hat.cost) = (27, 30, 28, 50);
		});
		Engine.Frame();
	}

	[Fact]
	public void BoughtItemsHideAndDressThePreview()
	{
		PlayerPrefs.SetInt("item27", 1);
		PlayerPrefs.SetInt("item28", 1);
		Shop();
		// Owned items hide their renderers.
		Assert.False(shirt.GetComponent<Renderer>().enabled || hat.GetComponent<Renderer>().enabled);
		// Selecting the shirt shows the last shirt piece and hides the other shirt pieces, leaving
		// the first hat piece on; h3 later swaps only the hat, to its third piece.
		shirt.selecyItem();
		Assert.True(preview.sPieces[14].activeSelf && !preview.sPieces[0].activeSelf && !preview.sPieces[12].activeSelf);
		Assert.True(preview.hPieces[0].activeSelf);
		hat.selecyItem();
		Assert.True(preview.hPieces[14].activeSelf && !preview.hPieces[0].activeSelf);
		preview.h3();
		Assert.True(preview.hPieces[2].activeSelf && !preview.hPieces[14].activeSelf && preview.sPieces[14].activeSelf);
	}

	[Fact]
	public void BuyingALockedItemWithEnoughCurrencySavesItAndRefreshesTheOthers()
	{
		PlayerPrefs.SetInt("currency", 50);
		Shop();
		shirt.selecyItem();
		Assert.True(popup.gameObject.activeSelf && Played("confirm.pop"));
		Assert.Equal(("30", 27, 30), (shirt.confirmText.text, popup.itemNumber, popup.cost));
		Assert.True(shirt.GetComponent<Renderer>().enabled);
		// 50 minus the cost of 30 leaves 20, saved with item27 set to 1; the face nods, and the
		// hat is refreshed with the new currency while staying visible.
		popup.unlockItem();
		Assert.Equal((20, 1, "20"), (PlayerPrefs.GetInt("currency"), PlayerPrefs.GetInt("item27"), popup.currencyGUI.text));
		Assert.False(popup.gameObject.activeSelf);
		Assert.Equal(("oooh", "nodhead"), (face.faceSprite.playing, face.animationTarget.playing));
		Assert.False(shirt.GetComponent<Renderer>().enabled);
		Assert.Equal((20, 0), (hat.currency, hat.locked));
		Assert.True(hat.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void ShortOfCurrencyTheFaceFrownsAndNothingIsBought()
	{
		PlayerPrefs.SetInt("currency", 40);
		Shop();
		hat.selecyItem();
		// 40 is short of the hat's 50, so nothing is saved, the popup stays open and the face
		// frowns; the frown sound comes 3 s later, and the sprite falls back after 2 more.
		popup.unlockItem();
		Assert.Equal((40, 0), (PlayerPrefs.GetInt("currency"), PlayerPrefs.GetInt("item28")));
		Assert.True(popup.gameObject.activeSelf && !face.frownSound.isPlaying);
		Assert.Equal(("frown", "shakehead"), (face.faceSprite.playing, face.animationTarget.playing));
		Engine.Run(3);
		Assert.True(face.frownSound.isPlaying);
		Engine.Run(2);
		Assert.Equal("New Animation", face.faceSprite.playing);
		popup.closePUConfrim();
		Assert.False(popup.gameObject.activeSelf);
	}

	[Fact]
	public void FaceIdlesThenBlinksAt3AndSaysOoohAt4()
	{
		Shop();
		// Idle loops while jump plays once; the face blinks at 3 s and says oooh, with its sound,
		// at 4 s.
		Assert.Equal(("idle", WrapMode.Loop, WrapMode.Once), (face.animationTarget.playing, face.animationTarget["idle"].wrapMode, face.animationTarget["jump"].wrapMode));
		Engine.Run(3);
		Assert.Equal("blink", face.faceSprite.playing);
		Engine.Run(1);
		Assert.Equal("oooh", face.faceSprite.playing);
		Assert.True(face.ooohSound.isPlaying);
	}
}
