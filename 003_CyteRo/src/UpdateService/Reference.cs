namespace CyteRo.UpdateService {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void ActivateUserCompletedEventHandler(object sender, ActivateUserCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void AddFeedBackCompletedEventHandler(object sender, AddFeedBackCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void AddUpdateHistoryCompletedEventHandler(object sender, AddUpdateHistoryCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void CheckBlockedHaspCompletedEventHandler(object sender, CheckBlockedHaspCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void CheckForNotificationsCompletedEventHandler(object sender, CheckForNotificationsCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void CheckIfUserRegisterYourAccountCompletedEventHandler(object sender, CheckIfUserRegisterYourAccountCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void CheckMyVersionCompletedEventHandler(object sender, CheckMyVersionCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void GetAllCitiesCompletedEventHandler(object sender, GetAllCitiesCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void GetAllCountryCompletedEventHandler(object sender, GetAllCountryCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void GetAllPayByCompletedEventHandler(object sender, GetAllPayByCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void GetAllWhatsNewCompletedEventHandler(object sender, GetAllWhatsNewCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void GetAllWorkTypeCompletedEventHandler(object sender, GetAllWorkTypeCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void GetContactUsCompletedEventHandler(object sender, GetContactUsCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void GetFeedBacksCompletedEventHandler(object sender, GetFeedBacksCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void GetMaxIdForExistingCustomerCompletedEventHandler(object sender, GetMaxIdForExistingCustomerCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void GetMaxVersionToPelvalixLiteCompletedEventHandler(object sender, GetMaxVersionToPelvalixLiteCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void GetVersionPathCompletedEventHandler(object sender, GetVersionPathCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void GetVersionWhatsNewCompletedEventHandler(object sender, GetVersionWhatsNewCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void HelloWorldCompletedEventHandler(object sender, HelloWorldCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void IfUserRegisterAndActivatedCompletedEventHandler(object sender, IfUserRegisterAndActivatedCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void IfUserRegisterGetDataCompletedEventHandler(object sender, IfUserRegisterGetDataCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void SaveBackupLogTransactionCompletedEventHandler(object sender, SaveBackupLogTransactionCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void SaveRegistrationCompletedEventHandler(object sender, SaveRegistrationCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void UpdateLastNotificationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void UpdateStatusForExistingIdCompletedEventHandler(object sender, UpdateStatusForExistingIdCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
	public delegate void UpgradeVersionCompletedEventHandler(object sender, UpgradeVersionCompletedEventArgs e);
}
