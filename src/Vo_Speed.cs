/// <summary>
/// Holds left and right role speeds and the floor's upward speed.
/// </summary>
public class Vo_Speed{
	
	public Vo_Speed (float r_l,float r_r,float f_u){
		role_l=r_l;
		role_r=r_r;
		floor_up=f_u;
	}
	
	public float role_l;
	public float role_r;
	public float floor_up;
	
}
