/*
 * Play Games enums for achievement state and type, leaderboard time span, collection type and
 * connection state.
 */
using UnityEngine;

/// <summary>
/// Each value has an explicit number, so casting to or from a plain int code gives the same result
/// whatever the order of declaration.
/// </summary>
public enum GPAchievementState
{		
	STATE_UNLOCKED 	= 0, 		
	STATE_REVEALED 	= 1, 		
	STATE_HIDDEN 	= 2,	
}	
	
public enum GPAchievementType	
{		
	TYPE_STANDARD 		= 0, 		
	TYPE_INCREMENTAL 	= 1	
}	
	
public enum GPBoardTimeSpan	{		
	TIME_SPAN_DAILY 	 = 0,		
	TIME_SPAN_WEEKLY 	 = 1,		
	TIME_SPAN_ALL_TIME 	 = 2	
}	
	
public enum GPCollectionType	
{		
	COLLECTION_PUBLIC = 0,		
	COLLECTION_SOCIAL = 1	
}	

public enum GPConnectionState	
{		
	STATE_UNCONFIGURED 	= 0,		
	STATE_DISCONNECTED 	= 1,		
	STATE_CONNECTING 	= 2,		
	STATE_CONNECTED 	= 3	
}
