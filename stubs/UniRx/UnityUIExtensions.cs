// Stand-in for UniRx's UnityEngine.UI extensions: UI events as observables.
using System;

namespace UniRx
{
    public static class UnityUIComponentExtensions
    {
        public static IObservable<Unit> OnClickAsObservable(this UnityEngine.UI.Button button)
        {
            return Observable.Create<Unit>(o =>
            {
                UnityEngine.Events.UnityAction call = () => o.OnNext(Unit.Default);
                button.onClick.AddListener(call);
                return Disposable.Create(() => button.onClick.RemoveListener(call));
            });
        }

        public static IDisposable SubscribeToText(this IObservable<string> source, UnityEngine.UI.Text text)
        {
            return source.Subscribe(x => text.text = x);
        }
    }
}
