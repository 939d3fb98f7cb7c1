/*
 * Implements IWebView with empty methods, only logging the URL passed to LoadURL.
 */
using UnityEngine;

public class WebViewNull : IWebView {
  public void Init(string name) {
  }

  public void Term() {
  }

  public void SetMargins(int left, int top, int right, int bottom) {
  }

  public void SetVisibility(bool state) {
  }

  public void LoadURL(string url) {
    Debug.Log(url);
  }

  public void EvaluateJS(string js) {
  }
}
