// Stand-in for the Unity engine (UnityEngine.UI.Dropdown): options, value and captions; Show builds the list from the template and a blocker whose tap hides it, Hide destroys both.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>UI drop-down list.</summary>
    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public string text;
            public Sprite image;

            public OptionData() { }
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        public RectTransform template;
        public Text captionText, itemText;
        public Image captionImage, itemImage;
        public DropdownEvent onValueChanged = new DropdownEvent();
        [SerializeField] List<OptionData> m_Options = new();
        [SerializeField] int m_Value;
        GameObject m_Dropdown, m_Blocker;

        public List<OptionData> options { get => m_Options; set => m_Options = value; }

        /// <summary>Selected option (clamped to the options when there are any); a change refreshes the captions and invokes onValueChanged.</summary>
        public int value
        {
            get => m_Value;
            set
            {
                if (value == m_Value) return;
                // With no options the value is stored unclamped, whereas Unity ignores the set.
                m_Value = m_Options.Count > 0 ? Mathf.Clamp(value, 0, m_Options.Count - 1) : value;
                RefreshShownValue();
                onValueChanged.Invoke(m_Value);
            }
        }

        protected override void Awake()
        {
            if (captionImage != null) captionImage.enabled = captionImage.sprite != null;
            if (template != null) template.gameObject.SetActive(false);
        }

        protected override void OnDisable() => Hide();

        public void RefreshShownValue()
        {
            var data = m_Value >= 0 && m_Value < m_Options.Count ? m_Options[m_Value] : null;
            if (captionText != null) captionText.text = data?.text ?? "";
            if (captionImage != null) { captionImage.sprite = data?.image; captionImage.enabled = captionImage.sprite != null; }
        }

        /// <summary>Creates the list (a child of the dropdown) with a row for each option, copied from the template's Toggle.</summary>
        public void Show()
        {
            if (!IsActive() || m_Dropdown != null || template == null) return;
            m_Dropdown = CreateDropdownList(template.gameObject);
            m_Dropdown.name = "Dropdown List";
            m_Dropdown.transform.SetParent(transform, false);
            m_Dropdown.SetActive(true);
            m_Blocker = new GameObject("Blocker");
            // The blocker is a bare root object with a Button, while Unity's also carries a Canvas
            // and an Image.
            m_Blocker.AddComponent<Button>().onClick.AddListener(Hide);
            var source = template.GetComponentInChildren<Toggle>(true);
            var item = m_Dropdown.GetComponentInChildren<Toggle>(true);
            // A template without a Toggle leaves an empty list and the blocker in place and logs
            // nothing, while Unity checks first, logs an error and shows nothing.
            if (source == null || item == null) return;
            item.gameObject.SetActive(true);
            for (int i = 0; i < m_Options.Count; i++)
            {
                var row = Instantiate(item.gameObject, item.transform.parent);
                row.name = "Item " + i + ": " + m_Options[i].text;
                var text = Counterpart(itemText, source.transform, row.transform) ?? row.GetComponentInChildren<Text>(true);
                if (text != null) text.text = m_Options[i].text;
                var image = Counterpart(itemImage, source.transform, row.transform);
                if (image != null) { image.sprite = m_Options[i].image; image.enabled = image.sprite != null; }
                var toggle = row.GetComponent<Toggle>();
                toggle.isOn = m_Value == i;
                int index = i;
                toggle.onValueChanged.AddListener(_ => { value = index; Hide(); });
            }
            item.gameObject.SetActive(false);
        }

        public void Hide()
        {
            // The list goes at once, while Unity fades it out before destroying it.
            if (m_Dropdown != null) Destroy(m_Dropdown);
            m_Dropdown = null;
            if (m_Blocker != null) DestroyBlocker(m_Blocker);
            m_Blocker = null;
        }

        protected virtual void DestroyBlocker(GameObject blocker) => Destroy(blocker);

        protected virtual GameObject CreateDropdownList(GameObject template) => Instantiate(template);

        /// <summary>The component at the same place under a row as field is under the template's row.</summary>
        static T Counterpart<T>(T field, Transform from, Transform to) where T : Component
        {
            if (field == null) return null;
            var path = new List<int>();
            var t = field.transform;
            for (; t != null && t != from; t = t.parent) path.Insert(0, t.GetSiblingIndex());
            if (t == null) return null;
            foreach (int i in path) { if (i >= to.childCount) return null; to = to.GetChild(i); }
            return to.GetComponent<T>();
        }
    }
}
