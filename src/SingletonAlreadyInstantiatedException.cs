/*
 * Exception type with a fixed message about creating another instance of a singleton class.
 */
using System;

public class SingletonAlreadyInstantiatedException: ApplicationException {
	public SingletonAlreadyInstantiatedException() 
		: base("Trying to make another instance of a singleton class")
	{
	}
}
