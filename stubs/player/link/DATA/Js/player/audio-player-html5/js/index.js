// Stand-in for the HTML5 audio player's script: AP shows its list as <audio> elements with titles.
var iconImage = '';
var AP = {
  init: function(opts) { this.update(opts.playList); },
  delall: function() { document.getElementById('playlist').innerHTML = ''; },
  update: function(list) {
    list.forEach(function(t) {
      var li = document.createElement('li');
      var audio = document.createElement('audio');
      audio.controls = true;
      audio.src = t.file;
      li.textContent = t.title;
      li.appendChild(audio);
      document.getElementById('playlist').appendChild(li);
    });
  }
};
AP.init({
  playList: [
  {'icon': iconImage, 'title': 'a_track', 'file': '../Data/a_track.wav'},
  ]
});
document.getElementById('newlist').addEventListener('click', function(e) {
e.preventDefault();
AP.delall();
AP.update([
]);
})

// TEST: update playlist
