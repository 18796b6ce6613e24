/*
 * Drives a ranking screen that shows the player's name and one local stat from GameDataCloud, asks
 * WebServiceController for a leaderboard, and builds one row per returned entry inside a scroll
 * panel. Start and OnMouseDown both switch on a rotating loading sprite and hide this object's
 * dfButton before sending a request, passing this object as the callback. Request undoes both when
 * a response arrives, then rebuilds the rows. The dropdown index picks the leaderboard and the
 * matching local stat. Rows are cloned from a prefab and filled by finding child objects by name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MenuRankingController : MonoBehaviour, WebServiceInterface {

	/// <summary>
	/// Values 0 to 6 match the dropdown indices compared in OnMouseDown; credits (10) has no case
	/// there.
	/// </summary>
	public enum ActionButton {
		searchtotalscore = 0,searchdestroyf18=1,searchdestroyf22=2,searchdestroyf86=3,
		searchdestroymig29=4,searchdestroysu35=5,searchdestroydrone=6,credits=10
	}

	// Operation code of the ranking responses handled by this screen
	private const int rankingRequestOperation = 7;

	/// <summary>
	/// Serializable so the nested group of references can be assigned in the Unity Inspector; all
	/// start null and are used without null checks.
	/// </summary>
	[System.Serializable]
	public class PaqueteReferencesDaikonMenuRanking{
		public GameObject geTextureSpriteLoading = null;
		public dfDropdown dfdropdownRanking = null;
		public dfScrollPanel _scrollPanelRanking = null;
		public dfLabel dfNameRanking = null;
		public dfLabel dfScoreRanking = null;
	}
	public PaqueteReferencesDaikonMenuRanking referencesDaikonMenuRanking;
	//Prefab de rows
	public GameObject geItemRowRanking = null;

	// Use this for initialization
	void Start () {
		// The labels show total-score values first because LoadRanking asks for the total-score
		// board by default.
		referencesDaikonMenuRanking.dfNameRanking.Text = GameDataCloud.getInstance().getName();
		referencesDaikonMenuRanking.dfScoreRanking.Text = GameDataCloud.getInstance().getScore().ToString();
		LoadRanking();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Unity calls this when the object's collider is clicked, so the dropdown choice is read only
	/// at click time.
	/// </summary>
	public void OnMouseDown() {
		referencesDaikonMenuRanking.geTextureSpriteLoading.SetActive(true);
		referencesDaikonMenuRanking.geTextureSpriteLoading.GetComponent<dfTweenRotation>().Play();
		GetComponent<dfButton>().IsVisible = false;
		// Each case pairs a leaderboard request with the matching local counter, e.g. index 3
		// requests the F86 board and shows getTotalenemy3deathaircraft; an index outside 0 to 6
		// sends no request.
		switch(referencesDaikonMenuRanking.dfdropdownRanking.SelectedIndex) {
		case (int)ActionButton.searchtotalscore:
			WebServiceController.getInstance().sendGetRankingTotalScore(this);
			referencesDaikonMenuRanking.dfNameRanking.Text = GameDataCloud.getInstance().getName();
			referencesDaikonMenuRanking.dfScoreRanking.Text = GameDataCloud.getInstance().getScore().ToString();
			break;
		case (int)ActionButton.searchdestroyf18:
			WebServiceController.getInstance().sendGetRankingTotalDestroyF18(this);
			referencesDaikonMenuRanking.dfNameRanking.Text = GameDataCloud.getInstance().getName();
			referencesDaikonMenuRanking.dfScoreRanking.Text = GameDataCloud.getInstance().getTotalenemy1deathaircraft().ToString();
			break;
		case (int)ActionButton.searchdestroyf22:
			WebServiceController.getInstance().sendGetRankingTotalDestroyF22(this);
			referencesDaikonMenuRanking.dfNameRanking.Text = GameDataCloud.getInstance().getName();
			referencesDaikonMenuRanking.dfScoreRanking.Text = GameDataCloud.getInstance().getTotalenemy2deathaircraft().ToString();
			break;
		case (int)ActionButton.searchdestroyf86:
			WebServiceController.getInstance().sendGetRankingTotalDestroyF86(this);
			referencesDaikonMenuRanking.dfNameRanking.Text = GameDataCloud.getInstance().getName();
			referencesDaikonMenuRanking.dfScoreRanking.Text = GameDataCloud.getInstance().getTotalenemy3deathaircraft().ToString();
			break;
		case (int)ActionButton.searchdestroymig29:
			WebServiceController.getInstance().sendGetRankingTotalDestroyMig29(this);
			referencesDaikonMenuRanking.dfNameRanking.Text = GameDataCloud.getInstance().getName();
			referencesDaikonMenuRanking.dfScoreRanking.Text = GameDataCloud.getInstance().getTotalenemy4deathaircraft().ToString();
			break;
		case (int)ActionButton.searchdestroysu35:
			WebServiceController.getInstance().sendGetRankingTotalDestroySu35(this);
			referencesDaikonMenuRanking.dfNameRanking.Text = GameDataCloud.getInstance().getName();
			referencesDaikonMenuRanking.dfScoreRanking.Text = GameDataCloud.getInstance().getTotalenemy5deathaircraft().ToString();
			break;
		case (int)ActionButton.searchdestroydrone:
			WebServiceController.getInstance().sendGetRankingTotalDestroyDrone(this);
			referencesDaikonMenuRanking.dfNameRanking.Text = GameDataCloud.getInstance().getName();
			referencesDaikonMenuRanking.dfScoreRanking.Text = GameDataCloud.getInstance().getTotalenemy6deathaircraft().ToString();
			break;
		}
	}
	
	/// <summary>
	/// Same loading state as OnMouseDown, but it always requests the total-score board.
	/// </summary>
	public void LoadRanking() {
		referencesDaikonMenuRanking.geTextureSpriteLoading.SetActive(true);
		referencesDaikonMenuRanking.geTextureSpriteLoading.GetComponent<dfTweenRotation>().Play();
		GetComponent<dfButton>().IsVisible = false;
		WebServiceController.getInstance().sendGetRankingTotalScore(this);		
	}
	
	/// <summary>
	/// Response callback from WebServiceController. The spinner is hidden and the button shown for
	/// every operation and status, but rows are rebuilt only for operation 7 with an OK status.
	/// </summary>
	public void Request(System.Object myobject, int operation, int HTTP_StatusCode) {
		referencesDaikonMenuRanking.geTextureSpriteLoading.SetActive(false);
		GetComponent<dfButton>().IsVisible = true;
		switch(operation) {
		case rankingRequestOperation:
			if(HTTP_StatusCode==(int)WebServiceController.RespuestaHTTP.respuestaHTTPOK) {
				// Old rows are cleared before new ones are added; Unity destroys them at the end
				// of the frame, so they still exist while the new rows are built.
				RefreshRankingItems();
				List<ObjectRanking> listObjectRanking = new List<ObjectRanking>();
				// Any other payload, null included, leaves the list empty, so the panel is cleared
				// and gets no rows.
				if(myobject is List<ObjectRanking>) {
					listObjectRanking = (List<ObjectRanking>)myobject;
				}
				for(int i=0;i<listObjectRanking.Count;i++) {
					// Each clone is added to the scroll panel as a dfControl; a prefab without one
					// is instantiated but never placed.
					GameObject geItemRowClone = Instantiate(geItemRowRanking, Vector3.zero, Quaternion.identity) as GameObject;
					if(geItemRowClone!=null) {
						dfControl panelRowRanking = geItemRowClone.GetComponent<dfControl>();
						if(panelRowRanking!=null) {
							panelRowRanking.name = "PanelRowRanking";
							panelRowRanking.ZOrder = -1;
							referencesDaikonMenuRanking._scrollPanelRanking.AddControl(panelRowRanking);
							dfPanel item = panelRowRanking.GetComponent<dfPanel>();
							if(item!=null) {
								if(item.transform.childCount>0) {
									foreach(Transform childPanelRowRanking in item.transform) {
										if(childPanelRowRanking.gameObject.name.Equals("LabelRankingPosition")) {
											// The first three entries show a sprite instead of a
											// number: i = 0 blanks the position label and reveals
											// ts1, while i = 3 writes "4".
											if(i<3) {
												childPanelRowRanking.gameObject.GetComponent<dfLabel>().Text = string.Empty;
											} else {
												childPanelRowRanking.gameObject.GetComponent<dfLabel>().Text = (i+1)+string.Empty;
											}
										}
										if(i==0 && childPanelRowRanking.gameObject.name.Equals("ts1")) {
											childPanelRowRanking.gameObject.GetComponent<dfTextureSprite>().IsVisible = true;
										}
										if(i==1 && childPanelRowRanking.gameObject.name.Equals("ts2")) {
											childPanelRowRanking.gameObject.GetComponent<dfTextureSprite>().IsVisible = true;
										}
										if(i==2 && childPanelRowRanking.gameObject.name.Equals("ts3")) {
											childPanelRowRanking.gameObject.GetComponent<dfTextureSprite>().IsVisible = true;
										}
										if(childPanelRowRanking.gameObject.name.Equals("LabelRankingRowName")) {
											// A null name keeps whatever text the prefab label
											// already has.
											if(listObjectRanking[i].getName()!=null) {
												childPanelRowRanking.gameObject.GetComponent<dfLabel>().Text = listObjectRanking[i].getName();
											}
										}
										if(childPanelRowRanking.gameObject.name.Equals("LabelRankingRowPlatform")) {
											if(listObjectRanking[i].getPlatform()!=null) {
												// A null platform keeps the prefab text; any
												// non-null value other than the two listed shows
												// "Web".
												if(listObjectRanking[i].getPlatform().Equals("Android")) {
													childPanelRowRanking.gameObject.GetComponent<dfLabel>().Text = "Android";
												} else if(listObjectRanking[i].getPlatform().Equals("WP8Player")) {
													childPanelRowRanking.gameObject.GetComponent<dfLabel>().Text = "Windows Phone";
												} else {
													childPanelRowRanking.gameObject.GetComponent<dfLabel>().Text = "Web";
												}
											}
										}
										if(childPanelRowRanking.gameObject.name.Equals("LabelRankingRowScore")) {
											// Concatenating with an empty string turns the score
											// into its text form.
											childPanelRowRanking.gameObject.GetComponent<dfLabel>().Text = listObjectRanking[i].getScore()+"";
										}
									}
								}
							}
						}
					}
				}
			}
			break;
		default:
			break;
		}
	}	
	
	/// <summary>
	/// Because destruction is deferred, iterating the transform while destroying its children does
	/// not skip any of them.
	/// </summary>
	private void RefreshRankingItems() {
		if(referencesDaikonMenuRanking._scrollPanelRanking.transform.childCount>0) {
			foreach(Transform panelRowRanking in referencesDaikonMenuRanking._scrollPanelRanking.transform) {
				if(panelRowRanking.gameObject!=null) {
					GameObject.DestroyObject(panelRowRanking.gameObject);
				}
			}			
		}
	}
	
	/// <summary>
	/// Depth-first walk that runs PerformLayout on a parent before its children; objects without a
	/// dfControl are skipped, but their children are still visited.
	/// </summary>
	private void DfPerformLayout(GameObject root) {
		#region root
		dfControl controlroot = root.GetComponent<dfControl>();
		if(controlroot!=null) {
			controlroot.PerformLayout();
		}
		#endregion
		#region childsroot
		if(root.transform.childCount>0) {
			foreach (Transform childPanelRoot in root.transform) {
				DfPerformLayout(childPanelRoot.gameObject);
			}		
		}
		#endregion		
	}
}
