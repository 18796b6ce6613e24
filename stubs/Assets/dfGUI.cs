// Stand-in for the dfGUI user-interface library's controls: they keep the values the game sets; nothing is drawn,
// and a click on a control is the engine's OnMouseDown on its object.
using System.Collections.Generic;
using UnityEngine;

public class dfControl : MonoBehaviour {
	public bool IsVisible = true;
	public bool IsEnabled = true;
	public Vector3 Position;
	public int ZOrder;

	public void PerformLayout() {
	}
}

public class dfButton : dfControl {
	public string Text = "";
	public string BackgroundSprite = "";
}

public class dfLabel : dfControl {
	public string Text = "";
}

public class dfPanel : dfControl {
}

public class dfScrollPanel : dfControl {
	public dfControl AddControl(dfControl control) {
		control.transform.parent = transform;
		return control;
	}
}

public class dfTextbox : dfControl {
	public string Text = "";
}

public class dfDropdown : dfControl {
	public int SelectedIndex;
}

public class dfProgressBar : dfControl {
	public float Value;
	public float MaxValue = 100f;
}

public class dfTextureSprite : dfControl {
}

// A tween animates a control; the animation itself is not shown here.
public class dfTweenPlayable : MonoBehaviour {
	public void Play() {
	}
}

public class dfTweenRotation : dfTweenPlayable {
}

public class dfTweenGroup : MonoBehaviour {
	public List<dfTweenPlayable> Tweens = new List<dfTweenPlayable>();
}

public class dfAtlas : MonoBehaviour {
}
