using UnityEngine;

/// <summary>
/// A message passed through NotificationCenter; observers register for its name, and the sender and
/// optional data travel with it.
/// </summary>
public class Notification {

	public Component sender;
	public string name;
	public object data;
	
	public Notification (Component aSender, string aName)
	{
		//	Sender is required. If you don't know who is sending,
		//	use 'null' as the parameter.
		sender = aSender;
		
		//	Name is required: every notification has to have one.
		name = aName;
		
		//	In this case, data isn't required, so we'll set it
		//	to 'null' so it doesn't point to garbage data.
		data = null;
		
	}
	
	/// <summary>
	/// Same as the two-argument constructor, with a payload added.
	/// </summary>
	public Notification (Component aSender, string aName, object aData)
	{
			//	Same as above but with the data initializer
		sender = aSender;
		name = aName;
		data = aData;
		
	}
}
