/*
 * Holds a fixed table of widget style settings, mostly skin sprite names for each button state,
 * keyed by a style name and a property name joined with a dot. init builds the table once, push
 * adds entries during that build, and getValue looks entries up, building the table first if
 * nothing has yet. For example, getValue("Button", "upSkin") looks up "Button.upSkin" and returns
 * "Button_defaultImage". Pairs that were never pushed are absent, so looking them up throws
 * KeyNotFoundException.
 */
using System.Collections.Generic;
using System.Text;

public class StyleC
{
    /// <summary>
    /// Stays null until init runs; a non-null value marks the table as built.
    /// </summary>
    private static Dictionary<string, string> dicCss;

    private static string KEY_SEPARATOR = ".";
	
	/// <summary>
	/// All state and methods are static, so instances carry nothing.
	/// </summary>
	public StyleC() {
		
	}

    public static void init()
    {
        // Returns early so a second call does not push the same keys again, which Dictionary.Add
        // would reject with an exception.
        if (dicCss != null)
            return;
        // Created before any push, since push calls init while dicCss is null; pushing first would
        // recurse back into init without end.
        dicCss = new Dictionary<string, string>();
        // For plain Button, normal and hover share the default image, while pressed and selected
        // share the pressed image.
        push("Button", "upSkin", "Button_defaultImage");
        push("Button", "downSkin", "Button_pressedImage");
        push("Button", "disabledSkin", "Button_disabledImage");
        push("Button", "overSkin", "Button_defaultImage");
        push("Button", "selectedUpSkin", "Button_pressedImage");

        push("TabButton", "tabUpSkin", "tab_normal");
        push("TabButton", "tabDownSkin", "tab_selected");

        //前端皮肤
        push("Button_login", "upSkin", "btnBlue_bg");
        push("Button_login", "downSkin", "btnGreen_bg");
        push("Button_login", "disabledSkin", "btnGreen_bg");
        push("Button_login", "overSkin", "btnGreen_bg");
        push("Button_login", "selectedUpSkin", "btnGreen_bg");

        push("Button_red", "upSkin", "button_bg_red");
        push("Button_red", "downSkin", "button_bg_red");
        push("Button_red", "disabledSkin", "button_bg_red");
        push("Button_red", "overSkin", "button_bg_red");
        push("Button_red", "selectedUpSkin", "button_bg_red");

        push("ButtonSwitch", "upSkin", "buttonListNormal");
        push("ButtonSwitch", "downSkin", "buttonListNormal");
        push("ButtonSwitch", "selectedUpSkin", "buttonListSelected");
        push("ButtonSwitch", "disabledSkin", "buttonListNormal");
        push("ButtonSwitch", "overSkin", "buttonListNormal");
        
		// ButtonSwitch2 has no disabledSkin entry, so looking that state up throws, unlike
		// ButtonSwitch.
		push("ButtonSwitch2", "upSkin", "buttonListNormal2");
        push("ButtonSwitch2", "downSkin", "buttonListNormal2");
		push("ButtonSwitch2", "selectedUpSkin", "buttonListSelected2");
		push("ButtonSwitch2", "overSkin", "buttonListNormal2");
		
		push("ButtonPetGrowUp", "upSkin", "petPromote");
		push("ButtonPetGrowUp", "downSkin", "petPromotePress");
		push("ButtonPetGrowUp", "selectedUpSkin", "petPromote");
		push("ButtonPetGrowUp", "disabledSkin", "petPromoteDisable");
		push("ButtonPetGrowUp", "overSkin", "petPromote");
		
		push("ButtonNext", "upSkin", "nextBtnNormal");
		push("ButtonNext", "downSkin", "nextBtnPress");
		push("ButtonNext", "selectedUpSkin", "nextBtnPress");
		push("ButtonNext", "disabledSkin", "nextBtnDisable");
		push("ButtonNext", "overSkin", "nextBtnNormal");

        
        push("onlineAwardLeftBtn", "upSkin", "arrow_left_2");
        push("onlineAwardLeftBtn", "downSkin", "arrow_left_2");
        push("onlineAwardLeftBtn", "selectedUpSkin", "arrow_left_2");
        push("onlineAwardLeftBtn", "disabledSkin", "arrow_left_2");
        push("onlineAwardLeftBtn", "overSkin", "arrow_left_2");

        push("onlineAwardRightBtn", "upSkin", "arrow_right_2");
        push("onlineAwardRightBtn", "downSkin", "arrow_right_2");
        push("onlineAwardRightBtn", "selectedUpSkin", "arrow_right_2");
        push("onlineAwardRightBtn", "disabledSkin", "arrow_right_2");
        push("onlineAwardRightBtn", "overSkin", "arrow_right_2");

        push("ButtonDot", "upSkin", "btnDotNormal");
        push("ButtonDot", "downSkin", "btnDotNormal");
        push("ButtonDot", "selectedUpSkin", "btnDotSelected");
        push("ButtonDot", "disabledSkin", "btnDotNormal");
        push("ButtonDot", "overSkin", "btnDotNormal");

        // closeButton and closeBtn define only up, down and over skins; other states are absent.
        push("closeButton", "upSkin", "close_up");
        push("closeButton", "downSkin", "close_press");
        push("closeButton", "overSkin", "close_up");

        push("closeBtn", "upSkin", "closebtn_up");
        push("closeBtn", "downSkin", "closebtn_press");
        push("closeBtn", "overSkin", "closebtn_up");

        // These are not button states: they map currency kinds to icon names.
        push("moneyLabel", "gold", "money_3");
        push("moneyLabel", "copper", "money_1");
        push("moneyLabel", "bindgold", "money_2");
        push("moneyLabel", "bindcopper", "money_0");
        push("ToggleButton", "upSkin", "TabbedPane_top_tab_defaultImage");
        push("ToggleButton", "downSkin", "TabbedPane_top_tab_pressedImage");
        push("ToggleButton", "overSkin", "TabbedPane_top_tab_rolloverImage");
        push("ToggleButton", "selectedSkin", "TabbedPane_top_tab_pressedImage");
        // Every value is a string, so this gap is stored as the text "5" and must be converted by
        // whoever reads it.
        push("TabbedPane", "tabGap", "5");
        push("TabbedPane", "contentRoundImage", "defaultBaseboard2");
        push("TabbedPane", "upSkin", "Button_defaultImage");
        push("TabbedPane", "downSkin", "Button_pressedImage");
        push("TabbedPane", "overSkin", "Button_defaultImage");
        push("TabbedPane", "selectedSkin", "Button_pressedImage");

        push("CheckBox", "upSkin", "CheckBox_defaultImage");
        push("CheckBox", "downSkin", "CheckBox_pressedImage");
        push("CheckBox", "overSkin", "CheckBox_rolloverImage");
        push("CheckBox", "disabledSkin", "CheckBox_disabledImage");
        push("CheckBox", "selectedUpSkin", "CheckBox_selectedImage");
        push("CheckBox", "selectedDownSkin", "CheckBox_pressedSelectedImage");
        push("CheckBox", "selectedOverSkin", "CheckBox_rolloverSelectedImage");
        push("CheckBox", "selectedDisabledSkin", "CheckBox_disabledSelectedImage");

        push("CheckDots", "normal", "btnDotNormal");
        push("CheckDots", "selected", "btnDotSelected");

        push("RadioButton", "upSkin", "RadioButton_defaultImage");
        push("RadioButton", "downSkin", "RadioButton_pressedImage");
        push("RadioButton", "overSkin", "RadioButton_rolloverImage");
        push("RadioButton", "disabledSkin", "RadioButton_disabledImage");
        push("RadioButton", "selectedUpSkin", "RadioButton_selectedImage");
        push("RadioButton", "selectedDownSkin", "RadioButton_pressedSelectedImage");
        push("RadioButton", "selectedOverSkin", "RadioButton_rolloverSelectedImage");
        push("RadioButton", "selectedDisabledSkin", "RadioButton_disabledSelectedImage");

        push("ProgressBar", "trackSkin", "realm_time_bar_bg");
        push("ProgressBar", "barSkin", "realm_time_bar");

        push("ProgressBarGreen", "trackSkin", "progressBar_bg1");
        push("ProgressBarGreen", "barSkin", "progressBar_fg2");

        push("ProgressBarRed", "trackSkin", "progressBar_bg1");
        push("ProgressBarRed", "barSkin", "progressBar_fg1");
        
        push("ProgressBarYellow", "trackSkin", "progressBar_bg1");
        push("ProgressBarYellow", "barSkin", "progressBar_fg3");

		// These values are other style names rather than sprites; for example, "ProgressBarGreen"
		// can be passed back to getValue with "barSkin" to get "progressBar_fg2".
		push("ProgressBarGreenFac", "FacSkin", "ProgressBarGreen");
		push("ProgressBarRedFac", "FacSkin", "ProgressBarRed");

        push("ComboBox", "inputSkin", "ComboBox_defaultImage");
        push("ComboBox", "listSkin", "alert_bg");

        push("TextInput", "upSkin", "ComboBox_defaultImage");
        push("TextInput", "disabledSkin", "ComboBox_defaultImage");

        push("NumberInput", "upSkin", "numberIcon");
        push("NumberInput", "overSkin", "numberIcon");        
        push("NumberInput", "downSkin", "numberIcon"); 
    }
    
    /// <summary>
    /// Adds one entry under name.key. Dictionary.Add throws ArgumentException if that pair was
    /// already pushed, so each pair may appear only once.
    /// </summary>
    private static void push(string name, string key, string val)
    {
        if (dicCss == null)
            init();
        dicCss.Add(getKey(name, key), val);
    }
	
    /// <summary>
    /// Builds the lookup key, so ("CheckBox", "upSkin") becomes "CheckBox.upSkin".
    /// </summary>
    private static string getKey(string name, string key)
	{
		return StyleC.StringProfile( new string[] { name , KEY_SEPARATOR , key } );
	}
    
    /// <summary>
    /// Concatenates the parts in order with no separator; an empty array gives an empty string, and
    /// null entries add nothing.
    /// </summary>
    public static string StringProfile(params string[] arr)
    {
        StringBuilder sb = new StringBuilder();
        int len = arr.Length;
        for (int i = 0; i < len; i++)
        {
            sb.Append(arr[i]);
        }
        return sb.ToString();
    }
    
    /// <summary>
    /// Builds the table on first use, then indexes it directly, so an unknown name or key throws
    /// KeyNotFoundException rather than returning null.
    /// </summary>
    public static string getValue(string name, string key) {
        if (dicCss == null)
            init();
        return dicCss[getKey(name, key)];
    }

}
