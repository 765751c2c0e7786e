/*
 * Builds the application's shared resources in code: named colors, per-platform font sizes and
 * font families, label, entry and button styles, value converters and background images.
 * InitializeComponent fills a local dictionary first, nests it into the application's Resources,
 * and then adds the font and image entries directly to Resources. Four small static helpers
 * (CreateStyle, CreateSetter, CreateOn, CreateOnPlatform) build the Style, Setter, On and
 * OnPlatform objects. Several colors and the font-size objects are kept in locals so one instance
 * is shared by the dictionary entry and by every style that uses it.
 */
using System.Collections.Generic;
using Prilarex.Converters;
using Prilarex.CustomControls;
using Xamarin.Forms;

namespace Prilarex {
    public partial class App : Xamarin.Forms.Application {
        /// <summary>
        /// Fills Resources with every key the pages look up. Each key is added once, because
        /// ResourceDictionary.Add throws on a duplicate key. Adding a second entry under an
        /// existing name would break startup, not replace the old value.
        /// </summary>
        private void InitializeComponent () {
            // Colors, styles and converters go into this separate dictionary. It is only attached
            // to the application's Resources at the end of the first block.
            var resources = new ResourceDictionary ();

            // These two colors are stored in locals because the implicit NavigationPage style
            // reuses the same instances as the GreenFarm and WhiteColor entries. Color arguments
            // are red, green, blue and alpha, each from 0 to 1.
            var whiteColor = new Color (1.00d, 1.00d, 1.00d, 1.00d);
            var greenFarm = new Color (0.25882354378700256d, 0.6980392336845398d, 0.3137255012989044d, 1.00d);

            resources.Add ("Accent", new Color (-1.00d, -1.00d, -1.00d, -1.00d));
            resources.Add ("BlueColor", new Color (0.00d, 0.26274511218070984d, 0.5176470875740051d, 1.00d));
            resources.Add ("WhiteColor", whiteColor);
            resources.Add ("BackgroundColor", new Color (1.00d, 0.00d, 0.00d, 1.00d));
            resources.Add ("ValuesExhibition", new Color (0.00d, 0.6000000238418579d, 1.00d, 1.00d));
            resources.Add ("BtnLogin", new Color (0.18039216101169586d, 0.49803921580314636d, 0.7921568751335144d, 1.00d));
            resources.Add ("RedColor", new Color (0.8509804010391235d, 0.32549020648002625d, 0.30980393290519714d, 1.00d));
            resources.Add ("GreenColor", new Color (0.00d, 0.8313725590705872d, 0.30980393290519714d, 1.00d));
            resources.Add ("GreenFarm", greenFarm);
            resources.Add ("WhiteFarm", new Color (1.00d, 1.00d, 1.00d, 1.00d));
            resources.Add ("GreenDark", new Color (0.09019608050584793d, 0.239215686917305d, 0.10196078568696976d, 1.00d));
            resources.Add ("GrayLow", new Color (0.8549019694328308d, 0.8549019694328308d, 0.8549019694328308d, 1.00d));
            resources.Add ("Black", new Color (0.11372549086809158d, 0.11372549086809158d, 0.10588235408067703d, 1.00d));
            resources.Add ("OrangeFundo", new Color (1.00d, 0.7843137383460999d, 0.41960784792900085d, 1.00d));
            resources.Add ("BlackCarvao", new Color (0.3490196168422699d, 0.3490196168422699d, 0.3450980484485626d, 1.00d));
            resources.Add ("grayPrimary", new Color (0.6784313917160034d, 0.7176470756530762d, 0.7450980544090271d, 1.00d));
            resources.Add ("grayLight", new Color (0.9254902005195618d, 0.9411764740943909d, 0.9450980424880981d, 1.00d));
            resources.Add ("grayDark", new Color (0.4627451002597809d, 0.5098039507865906d, 0.5411764979362488d, 1.00d));
            resources.Add ("grayMedium", new Color (0.6039215922355652d, 0.6431372761726379d, 0.6705882549285889d, 1.00d));
            resources.Add ("grayZebrado", new Color (0.9176470637321472d, 0.9176470637321472d, 0.9176470637321472d, 1.00d));
            resources.Add ("blueBackground", new Color (0.03921568766236305d, 0.6470588445663452d, 0.8980392217636108d, 1.00d));
            resources.Add ("blueBorder", new Color (0.03529411926865578d, 0.5490196347236633d, 0.7529411911964417d, 1.00d));
            resources.Add ("blueDarkText", new Color (0.027450980618596077d, 0.2666666805744171d, 0.40392157435417175d, 1.00d));

            // There is no key here, so this becomes an implicit style. It applies to every
            // NavigationPage that uses these resources, giving all navigation bars a GreenFarm
            // background with white text. Because ApplyToDerivedTypes is left unset, subclasses of
            // NavigationPage are not matched.
            resources.Add (CreateStyle (typeof (NavigationPage),
                CreateSetter (NavigationPage.BarBackgroundColorProperty, greenFarm),
                CreateSetter (NavigationPage.BarTextColorProperty, whiteColor)));

            // Each size pairs one value for iOS with one value shared by Android, UWP, WinRT and
            // WinPhone. For example, LargeFontSize is 20 on iOS and 18 on Android. The values are
            // given as strings and resolved for whichever platform is running.
            var largeFontSize = CreateOnPlatform<double> (
                CreateOn ("20", "iOS"),
                CreateOn ("18", "Android", "UWP", "WinRT", "WinPhone"));
            resources.Add ("LargeFontSize", largeFontSize);
            var mediumFontSize = CreateOnPlatform<double> (
                CreateOn ("18", "iOS"),
                CreateOn ("16", "Android", "UWP", "WinRT", "WinPhone"));
            resources.Add ("MediumFontSize", mediumFontSize);
            var smallFontSize = CreateOnPlatform<double> (
                CreateOn ("14", "iOS"),
                CreateOn ("11", "Android", "UWP", "WinRT", "WinPhone"));
            resources.Add ("SmallFontSize", smallFontSize);
            var xSmallFontSize = CreateOnPlatform<double> (
                CreateOn ("11", "iOS"),
                CreateOn ("9", "Android", "UWP", "WinRT", "WinPhone"));
            resources.Add ("XSmallFontSize", xSmallFontSize);

            // These colors are kept in locals because the Label, Entry and Button styles below
            // reference the same instances. The same colors are also published under their own
            // keys.
            var bethanyPurple = new Color (0.6470588445663452d, 0.5803921818733215d, 0.7568627595901489d, 1.00d);
            var headerGrey = new Color (0.6666666865348816d, 0.6666666865348816d, 0.6666666865348816d, 1.00d);
            var plainGrey = new Color (0.6666666865348816d, 0.6666666865348816d, 0.6666666865348816d, 1.00d);
            var lightGrey = new Color (0.800000011920929d, 0.800000011920929d, 0.800000011920929d, 1.00d);
            // EntryGrey and LightForeground reuse the framework's built-in Gray and White instead
            // of explicit component values.
            var entryGrey = Color.Gray;
            var lightForeground = Color.White;
            resources.Add ("BethanyPurple", bethanyPurple);
            resources.Add ("HeaderGrey", headerGrey);
            resources.Add ("PlainGrey", plainGrey);
            resources.Add ("LightGrey", lightGrey);
            resources.Add ("EntryGrey", entryGrey);
            resources.Add ("LightForeground", lightForeground);

            // The keyed Label styles below only take effect on elements that request them by key.
            // Most of them share SmallFontSize and differ only in color, weight and alignment.
            resources.Add ("PageHeaderStyle", CreateStyle (typeof (Label),
                CreateSetter (Label.FontSizeProperty, largeFontSize),
                CreateSetter (VisualElement.BackgroundColorProperty, Color.Transparent),
                CreateSetter (Label.TextColorProperty, headerGrey)));

            resources.Add ("RegularStyle", CreateStyle (typeof (Label),
                CreateSetter (Label.FontSizeProperty, smallFontSize),
                CreateSetter (VisualElement.BackgroundColorProperty, Color.Transparent),
                CreateSetter (Label.TextColorProperty, plainGrey)));

            resources.Add ("LinkStyle", CreateStyle (typeof (Label),
                CreateSetter (Label.FontSizeProperty, smallFontSize),
                CreateSetter (VisualElement.BackgroundColorProperty, Color.Transparent),
                CreateSetter (Label.TextColorProperty, bethanyPurple),
                CreateSetter (Label.FontAttributesProperty, FontAttributes.Bold)));

            // This style targets the RoundedEntry custom control. It sets that control's own
            // corner, curve and border properties alongside the ordinary Entry text and
            // placeholder settings.
            resources.Add ("RoundedEntryStyle", CreateStyle (typeof (RoundedEntry),
                CreateSetter (RoundedEntry.CornerRadiusProperty, 3d),
                CreateSetter (RoundedEntry.IsCurvedCornersEnabledProperty, true),
                CreateSetter (RoundedEntry.BorderColorProperty, lightGrey),
                CreateSetter (Entry.HorizontalTextAlignmentProperty, TextAlignment.Start),
                CreateSetter (Entry.FontSizeProperty, smallFontSize),
                CreateSetter (VisualElement.HeightRequestProperty, 30d),
                CreateSetter (Entry.PlaceholderColorProperty, plainGrey),
                CreateSetter (Entry.TextColorProperty, entryGrey)));

            // RegularEntryStyle and CheckoutEntryStyle are identical except for HeightRequest: 15
            // here, 25 in the checkout style.
            resources.Add ("RegularEntryStyle", CreateStyle (typeof (Entry),
                CreateSetter (Entry.HorizontalTextAlignmentProperty, TextAlignment.Start),
                CreateSetter (Entry.FontSizeProperty, smallFontSize),
                CreateSetter (VisualElement.HeightRequestProperty, 15d),
                CreateSetter (Entry.PlaceholderColorProperty, plainGrey),
                CreateSetter (Entry.TextColorProperty, entryGrey)));

            resources.Add ("CheckoutEntryStyle", CreateStyle (typeof (Entry),
                CreateSetter (Entry.HorizontalTextAlignmentProperty, TextAlignment.Start),
                CreateSetter (Entry.FontSizeProperty, smallFontSize),
                CreateSetter (VisualElement.HeightRequestProperty, 25d),
                CreateSetter (Entry.PlaceholderColorProperty, plainGrey),
                CreateSetter (Entry.TextColorProperty, entryGrey)));

            // Buttons that use this style get the purple background with white text and are
            // centered vertically in their layout.
            resources.Add ("RegularButton", CreateStyle (typeof (Button),
                CreateSetter (VisualElement.BackgroundColorProperty, bethanyPurple),
                CreateSetter (Button.TextColorProperty, lightForeground),
                CreateSetter (View.VerticalOptionsProperty, LayoutOptions.Center)));

            resources.Add ("MenuLabelStyle", CreateStyle (typeof (Label),
                CreateSetter (Label.FontSizeProperty, largeFontSize),
                CreateSetter (Label.TextColorProperty, headerGrey),
                CreateSetter (View.VerticalOptionsProperty, LayoutOptions.End),
                CreateSetter (View.HorizontalOptionsProperty, LayoutOptions.Start),
                CreateSetter (View.MarginProperty, new Thickness (5d))));

            resources.Add ("PieTileNameStyle", CreateStyle (typeof (Label),
                CreateSetter (Label.FontSizeProperty, smallFontSize),
                CreateSetter (Label.TextColorProperty, entryGrey),
                CreateSetter (Label.FontAttributesProperty, FontAttributes.Bold),
                CreateSetter (View.VerticalOptionsProperty, LayoutOptions.Center),
                CreateSetter (View.HorizontalOptionsProperty, LayoutOptions.Start)));

            resources.Add ("PieTilePriceStyle", CreateStyle (typeof (Label),
                CreateSetter (Label.FontSizeProperty, smallFontSize),
                CreateSetter (Label.TextColorProperty, bethanyPurple),
                CreateSetter (View.VerticalOptionsProperty, LayoutOptions.Center),
                CreateSetter (View.HorizontalOptionsProperty, LayoutOptions.End)));

            resources.Add ("PieTileDescriptionStyle", CreateStyle (typeof (Label),
                CreateSetter (Label.FontSizeProperty, smallFontSize),
                CreateSetter (Label.TextColorProperty, entryGrey),
                CreateSetter (View.VerticalOptionsProperty, LayoutOptions.Center),
                CreateSetter (View.HorizontalOptionsProperty, LayoutOptions.Start)));

            resources.Add ("ShoppingCartTileSmallStyle", CreateStyle (typeof (Label),
                CreateSetter (Label.FontSizeProperty, smallFontSize),
                CreateSetter (Label.TextColorProperty, bethanyPurple),
                CreateSetter (View.VerticalOptionsProperty, LayoutOptions.Center),
                CreateSetter (View.HorizontalOptionsProperty, LayoutOptions.Center),
                CreateSetter (Label.FontAttributesProperty, FontAttributes.Bold)));

            resources.Add ("ShoppingCartTotalStyle", CreateStyle (typeof (Label),
                CreateSetter (Label.FontSizeProperty, mediumFontSize),
                CreateSetter (Label.TextColorProperty, bethanyPurple),
                CreateSetter (View.VerticalOptionsProperty, LayoutOptions.Center),
                CreateSetter (View.HorizontalOptionsProperty, LayoutOptions.Center),
                CreateSetter (Label.FontAttributesProperty, FontAttributes.Bold)));

            resources.Add ("ShoppingCartLabelTotalStyle", CreateStyle (typeof (Label),
                CreateSetter (Label.FontSizeProperty, mediumFontSize),
                CreateSetter (Label.TextColorProperty, bethanyPurple),
                CreateSetter (View.VerticalOptionsProperty, LayoutOptions.Center),
                CreateSetter (View.HorizontalOptionsProperty, LayoutOptions.Center),
                CreateSetter (Label.FontAttributesProperty, FontAttributes.Bold)));

            resources.Add ("ShoppingCartTileSmallHeaderStyle", CreateStyle (typeof (Label),
                CreateSetter (Label.FontSizeProperty, xSmallFontSize),
                CreateSetter (Label.TextColorProperty, entryGrey),
                CreateSetter (View.VerticalOptionsProperty, LayoutOptions.Center),
                CreateSetter (View.HorizontalOptionsProperty, LayoutOptions.Center)));

            resources.Add ("ShoppingCartTileSmallBoldStyle", CreateStyle (typeof (Label),
                CreateSetter (Label.FontSizeProperty, xSmallFontSize),
                CreateSetter (Label.TextColorProperty, entryGrey),
                CreateSetter (View.VerticalOptionsProperty, LayoutOptions.Center),
                CreateSetter (View.HorizontalOptionsProperty, LayoutOptions.Start),
                CreateSetter (Label.FontAttributesProperty, FontAttributes.Bold)));

            resources.Add ("PieLongDescriptionStyle", CreateStyle (typeof (Label),
                CreateSetter (Label.FontSizeProperty, smallFontSize),
                CreateSetter (Label.TextColorProperty, entryGrey),
                CreateSetter (View.VerticalOptionsProperty, LayoutOptions.Start),
                CreateSetter (View.HorizontalOptionsProperty, LayoutOptions.Start)));

            // Converter instances are created once here and shared by every binding that
            // references them by key.
            resources.Add ("LocalItemTappedConverter", new ItemTappedConverter ());
            resources.Add ("LocalMenuIconConverter", new MenuIconConverter ());
            resources.Add ("LocalCurrencyConverter", new CurrencyConverter ());
            resources.Add ("LocalCountToVisibilityConverter", new CountToVisibilityConverter ());
            resources.Add ("BaseUrlImageSmall", new AddBaseUrlConverterImageSmall ());
            resources.Add ("BaseUrlImageBig", new AddBaseUrlConverterImageBig ());
            // Passing a ResourceDictionary to Add attaches it as a merged dictionary rather than
            // copying its entries. Keys added directly to Resources below are therefore found
            // alongside the colors, styles and converters added above.
            Resources.Add (resources);

            // The Roboto entries have only an Android value. On any other platform no On entry
            // matches, so the lookup falls back to OnPlatform's Default, which is never set here.
            Resources.Add ("RobotoRegular", CreateOnPlatform<string> (
                CreateOn ("Roboto-Regular.ttf#Roboto Regular", "Android")));
            Resources.Add ("RobotoBold", CreateOnPlatform<string> (
                CreateOn ("Roboto-Bold.ttf#Roboto Bold", "Android")));

            // These images use the OnPlatform iOS and Android properties directly instead of the
            // On list. Both platforms load the same file name, and other platforms get no image.
            var backgroundImage2 = new OnPlatform<ImageSource> ();
            backgroundImage2.iOS = ImageSource.FromFile ("brivetrofachada.png");
            backgroundImage2.Android = ImageSource.FromFile ("brivetrofachada.png");
            Resources.Add ("MyImagemBackground2", backgroundImage2);
            var backgroundImage = new OnPlatform<ImageSource> ();
            backgroundImage.iOS = ImageSource.FromFile ("backhome.png");
            backgroundImage.Android = ImageSource.FromFile ("backhome.png");
            Resources.Add ("MyImagemBackground", backgroundImage);
            var profileBackground = new OnPlatform<ImageSource> ();
            profileBackground.iOS = ImageSource.FromFile ("backperfil.png");
            profileBackground.Android = ImageSource.FromFile ("backperfil.png");
            Resources.Add ("MyProfileBackGround", profileBackground);

            // Android locates the font as a bundled file followed by "#" and the family name. iOS
            // refers to the same font by name alone.
            Resources.Add ("font_extrabold", CreateOnPlatform<string> (
                CreateOn ("Montserrat-ExtraBold.ttf#Montserrat-ExtraBold", "Android"),
                CreateOn ("Montserrat-ExtraBold", "iOS")));
            Resources.Add ("font_bold", CreateOnPlatform<string> (
                CreateOn ("Montserrat-Bold.ttf#Montserrat-Bold", "Android"),
                CreateOn ("Montserrat-Bold", "iOS")));
            Resources.Add ("font_regular", CreateOnPlatform<string> (
                CreateOn ("Montserrat-Regular.ttf#Montserrat-Regular", "Android"),
                CreateOn ("Montserrat-Regular", "iOS")));
        }

        /// <summary>
        /// Copies the setters, in the order given, into a new Style for the target type. With no
        /// setters it returns a style that changes nothing.
        /// </summary>
        private static Style CreateStyle (System.Type targetType, params Setter[] setters) {
            var style = new Style (targetType);
            foreach (var setter in setters)
                style.Setters.Add (setter);
            return style;
        }

        /// <summary>
        /// Wraps one property/value pair. The value is stored as given, so shared locals stay the
        /// same instance across every style that uses them.
        /// </summary>
        private static Setter CreateSetter (BindableProperty property, object value) {
            return new Setter { Property = property, Value = value };
        }

        /// <summary>
        /// Copies the platform names into a new List. The On entry therefore does not depend on the
        /// params array it was built from.
        /// </summary>
        private static On CreateOn (object value, params string[] platforms) {
            return new On { Platform = new List<string> (platforms), Value = value };
        }

        /// <summary>
        /// Collects the On entries into a new OnPlatform of the requested type. When a Style,
        /// Setter or binding reads it, it supplies the entry whose platform list contains the
        /// running platform.
        /// </summary>
        private static OnPlatform<T> CreateOnPlatform<T> (params On[] platforms) {
            var onPlatform = new OnPlatform<T> ();
            foreach (var on in platforms)
                onPlatform.Platforms.Add (on);
            return onPlatform;
        }
    }
}
