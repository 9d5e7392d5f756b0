using UnityEngine;
using UnityEngine.UI;

namespace EasyMobile.Demo
{
	/// <summary>
	/// Responsible for selecting a color for sharing.
	/// </summary>
	[RequireComponent(typeof(Image))]
	[RequireComponent(typeof(Button))]
	public class ColorChooser : MonoBehaviour
	{
		/// <summary>
		/// The empty default delegate means raising the event needs no null check while nobody
		/// listens.
		/// </summary>
		public static event System.Action<Color> colorSelected = delegate {};

		Image imgComp; // used to get the chosen color
		Button btnComp; // used to trigger the color selection

		void Start()
		{
			imgComp = GetComponent<Image>();
			btnComp = GetComponent<Button>();

			btnComp.onClick.AddListener(SelectColor);
		}

		/// <summary>
		/// Called when this is selected; raise <see cref="colorSelected"/> event with the associated color.
		/// </summary>
		public void SelectColor()
		{
			// Sends the Image's colour at click time, so changing the tint changes what is shared.
			colorSelected(imgComp.color);
		}
	}
}
