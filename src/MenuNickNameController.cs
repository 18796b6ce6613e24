/*
 * Handles the nickname prompt. OK stores a non-empty name in GameDataCloud and posts it through
 * WebServiceController with this object as the callback; Later just closes the panel. While the
 * post is pending, the loading indicator shows and both buttons are hidden. Request, the
 * WebServiceInterface callback, hides the loading indicator. It then either closes the panel on an
 * OK status, or shows a connection alert and restores the buttons so the player can retry.
 */
using UnityEngine;
			
public class MenuNickNameController : MonoBehaviour, WebServiceInterface
{

	public enum ActionButton {buttonOkNewUser = 1, buttonLaterNewUser=2};
	
	public GameObject gePanelNickName;
	public dfTextbox textbox;
	
	public GameObject geLoading;
	
	public GameObject xPanelCreditsButtonClose;
	
	public dfButton dfButtonOk;
	public dfButton dfButtonLater;
	
	public dfPanel dfPanelMain;
	
	public void onClick(int actionbutton)
	{
		switch(actionbutton)
		{
		case (int) MenuNickNameController.ActionButton.buttonOkNewUser:
			// Empty text shows an alert instead; text made only of whitespace still passes this
			// check.
			if(!textbox.Text.Equals(string.Empty))
			{
				geLoading.SetActive(true);
				dfButtonOk.IsVisible = false;
				dfButtonLater.IsVisible = false;
				GameDataCloud.getInstance().setName(textbox.Text);
				WebServiceController.getInstance().sendPostRanking(this);
			}else{
				xPanelCreditsButtonClose.GetComponent<AlertController>().ShowAlert("Alert","Enter your NickName");	
			}
			break; 	
		case (int) MenuNickNameController.ActionButton.buttonLaterNewUser:
			gePanelNickName.SetActive(false);
			dfPanelMain.IsEnabled= true;
			break;
		}
	}
	//control de web service
	public void Request(object myobject, int operation, int HTTP_StatusCode)
	{
		switch (operation)
		{
		// Only the post-ranking operation is handled; any other operation falls through with no
		// effect.
		case WebServiceController.operationPostRanking:
			geLoading.SetActive(false);
			//preguntar si falla por faltarme cobertura
			if(HTTP_StatusCode==(int)WebServiceController.RespuestaHTTP.respuestaHTTPOK)
			{
				gePanelNickName.SetActive(false);
				dfPanelMain.IsEnabled= true;
				return;
			}else{
				xPanelCreditsButtonClose.GetComponent<AlertController>().ShowAlert("Alert","Please, Check the internet connection, and Try again!");
				dfButtonOk.IsVisible = true;
				dfButtonLater.IsVisible = true;
			}
			break;
		}		 
	}
}
