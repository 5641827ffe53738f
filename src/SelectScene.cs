/*
 * Adds one item to a horizontal layout for each scene in Res. Each item's select button stores
 * that scene's ID in a "SelectScene" bundle and loads mission selection. The scroll view's events
 * are also hooked.
 */
using UnityEngine;
using UnityEngine.UI;
using Org.Landator.DraveDor;

public class SelectScene : GScene {

	[SerializeField]
	GameObject listRoot;

	[SerializeField]
	GameObject listItem;

	[SerializeField]
	GameObject prefabManager;

	protected override void onSceneLoaded ()
	{
		loadData ();
	}

	void loadData()
	{
		var scenes = Res.Instance.scenes;
		foreach (SceneData oneData in scenes)
		{
			addOneSceneView (oneData.ID);
		}


		//scroller
		ScrollRect scroll = listRoot.transform.parent.GetComponent<ScrollRect>();
		scroll.onValueChanged.AddListener((arg0) =>
		                                  {
		});

		// Logs each scroll delta reported on the list's parent object.
		UIScrollEventListener.Get (listRoot.transform.parent.gameObject).onScroll = (eventData) => {

			Debug.Log(eventData.delta);
		};
	}

	void addOneSceneView(int sceneID){
		GameObject item = Instantiate (listItem);

		// The list root must carry a HorizontalLayout, which receives each new item through
		// addItem.
		HorizontalLayout listItemLayout = listRoot.GetComponent<HorizontalLayout>();

		listItemLayout.addItem (item);
		
		// Each item needs a direct child named BtnSelect, or FindChild returns null and this line
		// throws.
		GameObject selectBtnObj = item.transform.FindChild ("BtnSelect").gameObject;
		
		Button btn = selectBtnObj.GetComponent<Button> ();


		// Each button captures its own sceneID and writes it into a fresh "SelectScene" bundle,
		// which SelectMission reads.
		btn.onClick.AddListener (() => 
		                         {SoundManager.Instance.playSeButton(gameObject);
			Bundle bundle = Bundle.create ("SelectScene");
			bundle.put ("SceneID", sceneID);

			GSceneManager.Instance.loadScene("SelectMission");
		});
	}
		/// <summary>
		/// Opens mission selection without writing a SceneID.
		/// </summary>
		public void onStartClick(){
		SoundManager.Instance.playSeButton(gameObject);
		GSceneManager.Instance.loadScene("SelectMission");
	}
}
