/// <summary>
/// Different styles for Lens Flares
/// </summary>
public enum LensflareStyle34 {
	Ghosting = 0,
	Anamorphic = 1,
	Combined = 2,
}
/// <summary>
/// Different modes for Lens Flares
/// </summary>
public enum TweakMode34{
	Basic = 0,
	Complex = 1,
}

public enum Dof34QualitySetting {
	OnlyBackground = 1,
	BackgroundAndForeground = 2,
};

public enum DofResolution {
	High = 2,
	Medium = 3,
	Low = 4,
};

/// <summary>
/// Different quality settings for SunShafts
/// </summary>
public enum SunShaftsResolution {
	Low = 0,
	Normal = 1,
	High = 2,
}
/// <summary>
/// Different modes for SunShafts
/// </summary>
public enum ShaftsScreenBlendMode {
	Screen = 0,
	Add = 1,
}
/// <summary>
/// Anti-Aliasing mode for Anti-aliasing Image Filter
/// </summary>
public enum AAMode {
	FXAA2 = 0,
	FXAA3Console = 1, 
	FXAA1PresetA = 2,
	FXAA1PresetB = 3,
	NFAA = 4,
	SSAA = 5,
	DLAA = 6,
}

public enum DofBlurriness {
	Low = 1,
	High = 2,
	VeryHigh = 4,
}

/// <summary>
/// Bokeh destination
/// </summary>
public enum BokehDestination {
	Background = 0x1,
	Foreground = 0x2,
	BackgroundAndForeground = 0x3,
}

/// <summary>
/// Blend mode for Bloom (Optimized) Image Filter
/// </summary>
public enum BloomScreenBlendMode {
	Screen = 0,
	Add = 1,
}

/// <summary>
/// HDR Blend mode for Bloom and Glow Effect
/// </summary>
public enum HDRBloomMode {
	Auto = 0,
	On = 1,
	Off = 2,
}

/// <summary>
/// Renderer modes for EdgeDetect Effect
/// </summary>
public enum EdgeDetectMode {
	Thin = 0,
	Thick = 1,
}

public enum ColorCorrectionMode {
	Simple = 0,
	Advanced = 1,
}
