#pragma warning disable 1591

namespace ElvaLor.Client.Launcher.Droid {
    
    
    public partial class Resource {
        
        public partial class Attribute
        {
            
            static Attribute()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Attribute()
            {
            }
        }
        
        public partial class Boolean
        {
            
            /// <summary>Boolean abc_action_bar_embed_tabs. </summary>
            // aapt resource value: 0x7f050000
            public const int abc_action_bar_embed_tabs = 2131034112;
            
            /// <summary>Boolean abc_allow_stacked_button_bar. </summary>
            // aapt resource value: 0x7f050001
            public const int abc_allow_stacked_button_bar = 2131034113;
            
            /// <summary>Boolean abc_config_actionMenuItemAllCaps. </summary>
            // aapt resource value: 0x7f050002
            public const int abc_config_actionMenuItemAllCaps = 2131034114;
            
            /// <summary>Boolean config_materialPreferenceIconSpaceReserved. </summary>
            // aapt resource value: 0x7f050003
            public const int config_materialPreferenceIconSpaceReserved = 2131034115;
            
            /// <summary>Boolean is_tablet. </summary>
            // aapt resource value: 0x7f050004
            public const int is_tablet = 2131034116;
            
            /// <summary>Boolean mtrl_btn_textappearance_all_caps. </summary>
            // aapt resource value: 0x7f050005
            public const int mtrl_btn_textappearance_all_caps = 2131034117;
            
            static Boolean()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Boolean()
            {
            }
        }
    }
}
#pragma warning restore 1591
