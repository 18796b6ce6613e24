using UnityEngine;

/// <summary>
/// On the close button of the main menu's alert panel. ShowAlert fills and shows the panel and
/// tells the MenuController on the main camera, so that the back key closes it; a click on the
/// button closes it.
/// </summary>
public class AlertController : MonoBehaviour {
	
	public dfPanel PanelAlert;
	public dfLabel LabelTitle;
	public dfLabel LabelText;
	
	public void ShowAlert (string title, string text) {
		LabelTitle.Text = title;
		LabelText.Text = text;
		PanelAlert.IsVisible = true;
		
		MenuController menuController = Camera.main.GetComponent<MenuController>();
		menuController.ScreenShowAlert = true;
		menuController.dfscreenReferencesAlertBack = PanelAlert;
	}
	
	void OnMouseDown () {
		PanelAlert.IsVisible = false;
		Camera.main.GetComponent<MenuController>().ScreenShowAlert = false;
	}
}
