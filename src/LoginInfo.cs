/*
 * Command names that Execute sends to the SubGameManager-tagged object during the login scene.
 */
using System.Collections.Generic;

public class LoginInfo {
	public List<string> handlerNameList =
		new List<string> {
		"LoginAlready", "LoginBlock", "LoginComputer", "LoginFail", 
			"LoginKey", "LoginMaxUser", "LoginMoney", "LoginOk",         
			"LoginRet", "LoginShutdown", "LoginVersion"};
	
}
