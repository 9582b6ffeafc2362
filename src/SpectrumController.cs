/*
 * Each frame, advances a counter by speed per second around a 1530-step cycle and sets a constant
 * color whose red, green and blue follow offset ramps, cycling through a spectrum.
 */
using UnityEngine;

public class SpectrumController : HighlighterController {
			
	float counter;
	public float speed = 200;
	private readonly int period = 1530;
			

	void Update () {
				
		base.Update();

		int c = (int)counter;
		Color color = new Color(GetColorValue(1020, c), GetColorValue(0, c), GetColorValue(510, c), 1.0f);
		h.ConstantOnImmediate(color);
		counter += Time.deltaTime * speed;
		counter %= period;
    }
			
	float GetColorValue (int offset, int x) {
		int color = 0;
		x = (x - offset) % period;
				
		// Wraps negative remainders into 0 to 1529: x=0 with offset 1020 gives 510, full
		// intensity.
		if (x < 0) 
			x += period;
				
				
		if (x < 255) 
			color = x;
				
		if (x >= 255 && x < 255 * 3) 
			color = 255;
				
		if (x >= 255 * 3 && x < 255 * 4) 
			color = 255 * 4 - x;
				
				
		return color / 255.0f;
	} 
	
}
