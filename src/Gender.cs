/// <summary>
/// Gender enum whose zero value is UNKNOW, so an unset Gender field defaults to it.
/// </summary>
public enum Gender { UNKNOW = 0, MALE = 1, FEMALE = 2 };
