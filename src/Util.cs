/*
 * Static helpers for a Unity game built on tk2d sprites: destroying and finding objects in the
 * hierarchy, drawing numbers on digit sprite panes, HSV/RGB conversion, degree-based trigonometry
 * and angle arithmetic, and mapping between screen and 2D UI coordinates. CommonSetNum finds its
 * digit panes with FindChild and picks each digit's frame with SearchSpriteID. SubAngDeg combines
 * SignNormalizeAngDeg and SignHalfAngDeg into a signed shortest difference, which the approach and
 * lerp helpers then step along. No state is kept; results depend only on arguments and the current
 * Screen size.
 */
using UnityEngine;

//	==============================================================
//	@brief Mathの汎用関数をUnityで使いやすいようにラップしたもの
public class Util
{
	/// <summary>
	/// The reference parameter lets the caller's own variable be cleared, so it no longer points at
	/// the destroyed object.
	/// </summary>
	public static void SafeDestroy( ref GameObject p_obj )
	{
		if( p_obj != null ){
			Object.Destroy( p_obj );
			p_obj = null;
		}
	}

	//--------------------------------------------------------------
	public static GameObject FindChild( GameObject obj, string name )
	{
		if( obj == null ){
			return null;
		}
		// Depth-first search: each child's name is checked, then its whole subtree, before the
		// next sibling. The first match in that order wins, which is not necessarily the
		// shallowest one.
		for( int i = 0; i < obj.transform.childCount; i++ ){
			Transform childTrans = obj.transform.GetChild(i);

			if( childTrans.name == name ){
				return childTrans.gameObject;
			}
			GameObject child = FindChild(childTrans.gameObject, name);
			if( child != null ){
				return child.gameObject;
			}
		}
		return null;
	}

	//--------------------------------------------------------------
	public static int SearchSpriteID(tk2dSprite Sprite, string SpriteName)
	{
		tk2dSpriteDefinition[] Defs = Sprite.Collection.spriteDefinitions;
		for (int i=0; i<Defs.Length; i++)
		{
			if (Defs[i].name.Equals(SpriteName))
			{
				return i;
			}
		}

		// This suffix pass runs only when no exact name exists. It returns the first definition
		// whose name ends with SpriteName, so "3" could match "13" if that comes first. Returns -1
		// when neither pass matches.
		for (int i=0; i<Defs.Length; i++)
		{
			if (Defs[i].name.EndsWith(SpriteName))
			{
				return i;
			}
		}
		return -1;
	}

	//--------------------------------------------------------------
	public static GameObject CreateChild( GameObject Parent, GameObject Prefab, Vector3 LocalPos )
	{
		// The as cast yields null when the instantiated object is not a GameObject. Only then are
		// parenting and positioning skipped.
		var Obj = Object.Instantiate( Prefab ) as GameObject;
		if ( Obj != null ) {
			Obj.transform.parent = Parent.transform;
			Obj.transform.localPosition = LocalPos;
		}
		return Obj;
	}

	public static Vector3 WorldPosToUIPos( Camera WorldCam, Vector3 Pos ) {
		Vector3 OutPos = WorldCam.WorldToScreenPoint(Pos);
		// Gives a space centred on 0 with y in -1..1 and x scaled by aspect ratio. On a 1920x1080
		// screen, pixel x 1920 gives (1-0.5)*2*1.78 = 1.78. z keeps the camera depth.
		OutPos.x = (OutPos.x/Screen.width - 0.5f) *2.0f * ((float)Screen.width/(float)Screen.height);
		OutPos.y = (OutPos.y/Screen.height - 0.5f) *2.0f;
		return OutPos;
	}

	//--------------------------------------------------------------
	/**
	  * 汎用数値セット
	 * @param Obj  親
	 * @param PaneBaseName ペインの基本名前
	 * @param SpriteBaseName スプライトの基本名前
	 * @param Digit  表示桁数
	 * @param Num  数字
	 **/
	public static void CommonSetNum( GameObject Obj, string PaneBaseName, string SpriteBaseName, int Digit, int Num) {
		// Pane names are 1-based, e.g. base "Num" gives "Num1" for index 0, the ones digit in the
		// overload below. Panes that are not found stay null and are skipped there.
		GameObject[] PaneObj = new GameObject[Digit];
		for ( int i=0; i<Digit; ++i ) {
			string PaneName = PaneBaseName + (i+1).ToString();
			PaneObj[i] = FindChild( Obj, PaneName );
		}
		CommonSetNum(PaneObj, SpriteBaseName,Digit,Num);		
	}
	public static void CommonSetNum( GameObject[] PaneObj, string SpriteBaseName, int Digit, int Num ) {
		// Clamps to the largest value the panes can show: Digit 3 gives 999, so 1234 displays as
		// 999.
		int MaxNum = Mathf.FloorToInt(Mathf.Pow(10.0f,Digit))-1;
		if ( MaxNum <= Num ) {
			Num = MaxNum;
		}
		int Rem = Num;

		// Peels digits from the most significant one down. Num 507, Digit 3: i=2 gives Parse 100,
		// Res 5, Rem 7; i=1 gives Res 0, Rem 7; i=0 gives Res 7.
		for ( int i=(Digit-1); 0<=i; --i ) {
			int Parse = Mathf.FloorToInt(Mathf.Pow(10.0f,i));
			int Res = Rem / Parse;
			Rem %= Parse;
			if ( PaneObj[i] == null ) {
				Debug.Log("CommonSetNumPaneNULL");
				continue;
			}
			tk2dSprite Spr = PaneObj[i].GetComponent<tk2dSprite>();
			Spr.spriteId = SearchSpriteID(Spr,SpriteBaseName+Res.ToString());
			// Hides leading zeros: a pane shows only when Num reaches its place value, and the
			// ones pane always shows. So 7 on three panes shows just "7", and 0 shows "0".
			Spr.gameObject.SetActive(( Parse <= Num ) || i==0);
		}
	}

	//--------------------------------------------------------------
	public static int[] RGBtoHSV( Color RGBColor ) {
		// Channels are quantised to integers 0-255 first, so H comes out in degrees while S and V
		// are on a 0-255 scale.
		float fR = Mathf.FloorToInt( RGBColor.r * 255.0f );
		float fG = Mathf.FloorToInt( RGBColor.g * 255.0f );
		float fB = Mathf.FloorToInt( RGBColor.b * 255.0f );

		int[] HSV = new int[3];

		float fMax = Mathf.Max(fR, Mathf.Max(fG, fB));
		float fMin = Mathf.Min(fR, Mathf.Min(fG, fB));

		// --- H 計算
		if (fMax == fMin){
			HSV[0] = 0;
		} else if (fMax == fR) {
			// The red-max branch can give a negative angle, so 360 is added before the modulo.
			// Magenta (255,0,255) hits this branch first: -60 + 360 = 300.
			HSV[0] = (int)((60.0f*(fG-fB)/(fMax-fMin)+ANG_DEG_FULL)%ANG_DEG_FULL);
		} else if (fMax == fG) {
			HSV[0] = (int)(60.0f*(fB-fR)/(fMax-fMin)+120.0f);
		} else if (fMax == fB) {
			HSV[0] = (int)(60.0f*(fR-fG)/(fMax-fMin)+240.0f);
		}

		// --- S 計算
		if (fMax == 0.0f){
			HSV[1] = 0;
		} else {
			// S is (max-min)/max scaled to 0-255. Black (max 0) takes the branch above and avoids
			// dividing by zero.
			HSV[1] = (int)(255.0f * ((fMax-fMin)/fMax));
		}
		// --- V 計算
		HSV[2] = (int)fMax;
		return HSV;
	}

	//--------------------------------------------------------------
	public static Color HSVtoRGB( int[] hsv ) {
		float H = hsv[0];
		float S = hsv[1];
		float V = hsv[2];
		// Hi picks one of six 60° sectors and f is the position inside it, from 0 to under 1. For
		// example, H=90 gives Hi 1 and f 0.5.
		int Hi = Mathf.FloorToInt(H / 60.0f) % 6;
		float f = H / 60.0f - Mathf.Floor(H / 60.0f);

		// Here v is the smallest channel, p falls and q rises across the sector, all on 0-255 with
		// V unrounded. For H=90, S=255, V=255: v=0 and p=q=128, so case 1 gives (128,255,0).
		int v = Mathf.RoundToInt(V * (1.0f - S/255.0f));
		int p = Mathf.RoundToInt(V * (1.0f - S/255.0f * f));
		int q = Mathf.RoundToInt(V * (1.0f - S/255.0f * (1.0f - f)));

		float[] RGB = new float[3];
		switch (Hi)
		{
		case 0: RGB[0]=V; RGB[1]=q; RGB[2]=v; break;
		case 1: RGB[0]=p; RGB[1]=V; RGB[2]=v; break;
		case 2: RGB[0]=v; RGB[1]=V; RGB[2]=q; break;
		case 3: RGB[0]=v; RGB[1]=p; RGB[2]=V; break;
		case 4: RGB[0]=q; RGB[1]=v; RGB[2]=V; break;
		case 5: RGB[0]=V; RGB[1]=v; RGB[2]=p; break;
		}

		// Alpha is fixed at 1.
		return new Color(RGB[0]/255.0f,
		                 RGB[1]/255.0f,
		                 RGB[2]/255.0f,
		                 1);
	}

	//--------------------------------------------------------------
	public const float ANG_DEG_FULL = 360.0f;
	public const float ANG_DEG_HALF = 180.0f;

	//----------------------------------------------------------
	public static void SinCosDeg( out float ss, out float cc, float ang_deg ){
		ss = Mathf.Sin( Mathf.Deg2Rad * ang_deg );
		cc = Mathf.Cos( Mathf.Deg2Rad * ang_deg );
	}

	//----------------------------------------------------------
	/** x, yから角度(degree)を算定 */
	public static float Atan2Deg( float yy, float xx ){
		return Mathf.Atan2( yy, xx ) * Mathf.Rad2Deg;
	}
	//----------------------------------------------------------
	public static float AsinDeg( float ss ){
		return Mathf.Asin( ss ) * Mathf.Rad2Deg;
	}

	//----------------------------------------------------------
	public static float Atan2Deg( Vector3 vv ){
		// Heading in the XZ plane measured from +z toward +x, because x is passed as Atan2's y
		// argument. CreateXZVec is its inverse, giving (sin, 0, cos).
		return Mathf.Atan2( vv.x, vv.z ) * Mathf.Rad2Deg;
	}

	//----------------------------------------------------------
	public static Vector3 CreateXZVec( float ang_deg ){
		Vector3 vv = Vector3.zero;
		SinCosDeg( out vv.x, out vv.z, ang_deg );
		return vv;
	}

	//----------------------------------------------------------
	public static void Vec3RotX( ref Vector3 vv, float ang_x_deg ){
		float ss, cc;
		SinCosDeg( out ss, out cc, ang_x_deg );
		float zz = vv.z;
		float yy = vv.y;
		// A positive angle turns +y toward +z.
		vv.y = ( cc * yy ) - ( ss * zz );
		vv.z = ( cc * zz ) + ( ss * yy );
	}

	//----------------------------------------------------------
	public static void Vec3RotY( ref Vector3 vv, float ang_y_deg ){
		float ss, cc;
		SinCosDeg( out ss, out cc, ang_y_deg );
		float xx = vv.x;
		float zz = vv.z;
		// A positive angle turns +z toward +x, so (0,0,1) rotated by 90 becomes (1,0,0) and its
		// Atan2Deg heading rises by the angle.
		vv.z = ( cc * zz ) - ( ss * xx );
		vv.x = ( ss * zz ) + ( cc * xx );
	}
	//----------------------------------------------------------
	public static void Vec3RotY90( ref Vector3 vv ){
		float xx = vv.x;
		float zz = vv.z;
		// Trig-free 90° case that matches Vec3RotY(90): (x,z) becomes (z,-x).
		vv.z = -xx;
		vv.x = zz;
	}

	//----------------------------------------------------------
	public static void Vec3RotZ( ref Vector3 vv, float ang_z_deg ){
		float ss, cc;
		SinCosDeg( out ss, out cc, ang_z_deg );
		float xx = vv.x;
		float yy = vv.y;
		vv.x = ( cc * xx ) - ( ss * yy );
		vv.y = ( cc * yy ) + ( ss * xx );
	}

	//----------------------------------------------------------
	public static float NormalizeAngDeg( float ang_f ){
		if( ( ang_f >= 0.0f )
		&&  ( ang_f < ANG_DEG_FULL ) ){
			return ang_f;
		}

		// C# % keeps the dividend's sign, so -30 stays -30 and then becomes 330; 725 becomes 5.
		ang_f %= ANG_DEG_FULL;
		if( ang_f < 0.0f ){
			ang_f += ANG_DEG_FULL;
		}

		return ang_f;
	}

	//----------------------------------------------------------
	public static float SignNormalizeAngDeg( float ang_deg ){
		float ans_f = ang_deg;
		// Only values beyond ±360 are reduced, and their sign is kept, so the result lies in
		// [-360,360]: -725 becomes -5.
		if( ( ans_f > ANG_DEG_FULL )
		||	( ans_f < -ANG_DEG_FULL ) ){
			ans_f %= ANG_DEG_FULL;
		}
		return ans_f;
	}

	//----------------------------------------------------------
	public static float SubAngDeg( float src_ang_deg, float dst_ang_deg ){
		float dif_f = SignNormalizeAngDeg( ( dst_ang_deg - src_ang_deg ) );
		// Folds into [-180,180], the shortest signed turn. From 350 to 10, -340 becomes +20.
		return SignHalfAngDeg( dif_f );
	}
	//----------------------------------------------------------
	public static float DiffAngDeg( float src_ang_deg, float dst_ang_deg ){
		float dif_f = SignNormalizeAngDeg( ( dst_ang_deg - src_ang_deg ) );
		dif_f = Mathf.Abs( dif_f );
		// Unsigned shortest gap, 0..180.
		if( dif_f > ANG_DEG_HALF ){
			dif_f = ANG_DEG_FULL - dif_f;
		}
		return dif_f;
	}
	//----------------------------------------------------------
	public static float SignHalfAngDeg( float deg_ang ){
		if( deg_ang > ANG_DEG_HALF ){
			deg_ang -= ANG_DEG_FULL;
		}else if( deg_ang < -ANG_DEG_HALF ){
			deg_ang += ANG_DEG_FULL;
		}
		return deg_ang;
	}

	//----------------------------------------------------------
	public static bool ApproachAngDegCheck( ref float start_deg, float aim_deg, float app_spd )
	{
		// Steps app_spd degrees in the shorter direction and snaps to aim_deg with true once less
		// than a step remains. start_deg is not wrapped, so 355 + 10 gives 365.
		float sub = SubAngDeg( start_deg, aim_deg );
		float dif;
		if( sub < 0.0f ){
			dif = -sub;
			if( dif < app_spd ){
				start_deg = aim_deg;
				return true;
			}
			start_deg -= app_spd;
		}else{
			dif = sub;
			if( dif < app_spd ){
				start_deg = aim_deg;
				return true;
			}
			start_deg += app_spd;
		}
		return false;
	}

	//----------------------------------------------------------
	public static bool ApproachAngDegRateCheck( ref float start_deg, float aim_deg, float app_rate, float end_ang )
	{
		float sub = SubAngDeg( start_deg, aim_deg );
		// Moves a fraction of the remaining gap per call for an eased approach: gap 90 at rate 0.5
		// moves 45. It snaps once a step would be under end_ang.
		sub *= app_rate;
		if( Mathf.Abs(sub) < end_ang ){
			start_deg = aim_deg;
			return true;
		}
		start_deg += sub;
		return false;
	}

	//----------------------------------------------------------
	// @brief 角度を成分し形補正
	public static float LerpAngDeg( float ang_a, float ang_b, float tt )
	{
		float sub = SubAngDeg( ang_a, ang_b );
		// Steps along the shortest arc, so lerping 350 to 10 at 0.5 gives 0. The result is wrapped
		// to [0,360).
		return NormalizeAngDeg( ang_a + ( sub * tt ) );
	}

	/// <summary>
	/// 大きい数のリターン
	/// </summary>
	public static float ReturnBig(float a, float b){
		if(a < b){
			return b;
		}
		return a;
	}
	/// <summary>
	/// 小さい数のリターン
	/// </summary>
	public static float ReturnSmall(float a, float b){
		if(a < b){
			return a;
		}
		return b;
	}

	/// <summary>
	/// 255のRGB色から0.0-1.0の色に変換
	/// </summary>
	public static float ConvColor255ToFloat(int color255){
		// 255 maps to 1.0 and 0 to 0.
		float rate = 1.0f / 255f;
		return color255 * rate;
	}

	public static Color ConvColor255ToColor(int r, int g, int b) {
		// The three-argument Color constructor sets alpha to 1.
		return new Color( ConvColor255ToFloat(r), ConvColor255ToFloat(g), ConvColor255ToFloat(b));
	}

	public static Vector3 ScreenPosToPos2D( Vector3 Pos ) {

		Vector3 OutPos = Vector3.zero;
		// Both axes are divided by half the height: y spans -1..1 and x spans ±aspect, the same
		// space as WorldPosToUIPos. Pos2DToScreenPos below inverts this, returning z as 0.
		OutPos.x = (Pos.x-Screen.width*0.5f)/(Screen.height*0.5f);
		OutPos.y = (Pos.y-Screen.height*0.5f)/(Screen.height*0.5f);
		return OutPos;
	}
	public static Vector3 Pos2DToScreenPos( Vector3 Pos2D ) {
		Vector3 OutPos = Vector3.zero;
		OutPos.x = Screen.width* 0.5f + Pos2D.x* Screen.height * 0.5f;
		OutPos.y = Screen.height* 0.5f + Pos2D.y* Screen.height * 0.5f;
		return OutPos;
	}

}
