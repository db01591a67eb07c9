using System;
using UnityEngine;

/// <summary>
/// Serializable, so Unity stores the three fields; the properties only wrap them.
/// </summary>
[Serializable] 
public class ConversionData
{
	[SerializeField] bool openStartPage;	
	/// <summary>
	/// Gets or sets a value indicating whether Conversion will open start page.
	/// </summary>
	/// <value><c>true</c> if open start page; otherwise, <c>false</c>.</value>
	public bool OpenStartPage {
		get {
			return openStartPage;
		}
		set {
			openStartPage = value;	
		}
	}
	
	[SerializeField] string url;
	/// <summary>
	/// Gets or sets the URL.
	/// </summary>
	/// <value>The URL.</value>
	public string Url {
		get {
			return url;
		}
		set {
			url = value;	
		}
	}
	
	/// <summary>
	/// Hidden in the Inspector but still serialized, so the value is saved yet can only be set from
	/// code.
	/// </summary>
	[HideInInspector][SerializeField] bool consent;
	/// <summary>
	/// Gets or sets a value indicating whether consent to show data conversion page.
	/// </summary>
	/// <value><c>true</c> if consent; otherwise, <c>false</c>.</value>
	public bool Consent {
		get {
			return consent;
		}
		set {
			consent = value;
		}
	}
	
	public ConversionData (bool openStartPage, string url, bool consent)
	{
		this.openStartPage = openStartPage;
		this.url = url;
		this.consent = consent;
		
	}
}
