/*
 * Annotation styles for the plus button, with none at zero.
 */
using UnityEngine;

public enum AN_PlusBtnAnnotation
{
	ANNOTATION_NONE = 0,
	ANNOTATION_BUBBLE,
	ANNOTATION_INLINE,
}
